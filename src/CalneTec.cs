/*
 * Wraps a native camera-control object that lives in 24 bytes of unmanaged memory and forwards
 * camera selection, device locking and source-filter requests to it. The constructor allocates and
 * constructs it, and Dispose or the finalizer destroys and frees it.
 */
using System;
using System.Runtime.InteropServices;

namespace ValneVan
{
    public unsafe class CalneTec : IDisposable
    {
        private const int CameraControlSize = 24;

        protected CCameraControl* mCameraControl;

        public CalneTec()
        {
            CCameraControl* control = (CCameraControl*)Marshal.AllocHGlobal(CameraControlSize);
            // If the native Constructor throws, the finally block frees the allocation and the
            // exception propagates, so no half-built object is kept.
            bool constructed = false;
            try
            {
                control->Constructor();
                constructed = true;
            }
            finally
            {
                if (!constructed)
                {
                    Marshal.FreeHGlobal((IntPtr)control);
                }
            }
            // Set only after construction succeeded.
            mCameraControl = control;
        }

        private void Destructor()
        {
            if (mCameraControl != null)
            {
                mCameraControl->Destructor();
                Marshal.FreeHGlobal((IntPtr)mCameraControl);
            }
        }

        ~CalneTec()
        {
            // Runs only when Dispose was not called, because Dispose suppresses finalization.
            Destructor();
        }

        public bool SelectCamera(int aCameraNumber)
        {
            // The boolean wrappers return true only for LVHRESULT_S_OK, and any other result gives
            // false.
            return mCameraControl->SelectCamera(aCameraNumber) == LVIHRESULT.LVHRESULT_S_OK;
        }

        public bool SelectAllCamera(int aCameraNumber)
        {
            return mCameraControl->SelectAllCameras(aCameraNumber) == LVIHRESULT.LVHRESULT_S_OK;
        }

        public IBaseFilter* GetSourceFilter()
        {
            // Returns the native pointer as given, with no ownership handling here.
            return mCameraControl->GetSourceFilter();
        }

        public bool UnlockCameraDevice()
        {
            return mCameraControl->UnlockCameraDevice() == LVIHRESULT.LVHRESULT_S_OK;
        }

        public bool LockCameraDevice()
        {
            return mCameraControl->LockCameraDevice() == LVIHRESULT.LVHRESULT_S_OK;
        }

        #region IDisposable 成员

        protected virtual void Dispose(bool disposing)
        {
            // When disposing is false, nothing is released.
            if (disposing)
            {
                if (mCameraControl != null)
                {
                    mCameraControl->Destructor();
                    Marshal.FreeHGlobal((IntPtr)mCameraControl);
                    // Nulling the pointer makes a second Dispose call skip the destroy and free.
                    mCameraControl = null;
                }
            }
        }

        public void Dispose()
        {
            // Dispose of unmanaged resources.
            Dispose(true);
            // Suppress finalization.
            GC.SuppressFinalize(this);
        }
        #endregion
    }
}
