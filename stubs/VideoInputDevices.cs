// Stand-in for DirectShow's video capture devices, which these machines lack.
using System.Collections.Generic;
using System.Runtime.InteropServices;

/// <summary>
/// DirectShow's IBaseFilter is a COM interface; this stub is only a plain struct with two flags.
/// </summary>
public struct IBaseFilter
{
    public bool mVendor;
    public bool mLocked;
}

public static unsafe class VideoInputDevices
{
    private static readonly List<nint> mFilters = new List<nint>();

    public static IBaseFilter* Plug(bool aVendor)
    {
        IBaseFilter* filter = (IBaseFilter*)NativeMemory.AllocZeroed((nuint)sizeof(IBaseFilter));
        filter->mVendor = aVendor;
        mFilters.Add((nint)filter);
        return filter;
    }

    public static IBaseFilter* Find(int aCameraNumber, bool aVendorOnly)
    {
        foreach (nint filter in mFilters)
        {
            if ((!aVendorOnly || ((IBaseFilter*)filter)->mVendor) && aCameraNumber-- == 0)
            {
                return (IBaseFilter*)filter;
            }
        }
        return null;
    }
}
