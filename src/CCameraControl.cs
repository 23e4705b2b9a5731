/*
 * Keeps one selected capture filter pointer and sets or clears that filter's lock flag. Both
 * select methods ask VideoInputDevices.Find for the Nth device, counting either vendor devices
 * only or every device. A failed lookup keeps the previous selection. The lock flag lives on the
 * filter itself, so every control that selects the same filter shares it.
 */
using static ValneVan.LVIHRESULT;

namespace ValneVan
{
    /// <summary>
    /// The camera control that CalneTec builds in its unmanaged block.
    /// </summary>
    public unsafe struct CCameraControl
    {
        private IBaseFilter* mSourceFilter;

        public void Constructor()
        {
            mSourceFilter = null;
        }

        public void Destructor()
        {
            mSourceFilter = null;
        }

        public LVIHRESULT SelectCamera(int aCameraNumber)
        {
            return Select(VideoInputDevices.Find(aCameraNumber, true));
        }

        public LVIHRESULT SelectAllCameras(int aCameraNumber)
        {
            return Select(VideoInputDevices.Find(aCameraNumber, false));
        }

        private LVIHRESULT Select(IBaseFilter* aFilter)
        {
            if (aFilter == null)
            {
                return LVHRESULT_E_FAIL;
            }
            mSourceFilter = aFilter;
            return LVHRESULT_S_OK;
        }

        public IBaseFilter* GetSourceFilter()
        {
            return mSourceFilter;
        }

        public LVIHRESULT LockCameraDevice()
        {
            // Only a vendor filter can be locked, and locking a filter that is already locked
            // fails.
            if (mSourceFilter == null || !mSourceFilter->mVendor || mSourceFilter->mLocked)
            {
                return LVHRESULT_E_FAIL;
            }
            mSourceFilter->mLocked = true;
            return LVHRESULT_S_OK;
        }

        public LVIHRESULT UnlockCameraDevice()
        {
            // Which control took the lock is not checked, so any control holding this filter can
            // release it.
            if (mSourceFilter == null || !mSourceFilter->mLocked)
            {
                return LVHRESULT_E_FAIL;
            }
            mSourceFilter->mLocked = false;
            return LVHRESULT_S_OK;
        }
    }
}
