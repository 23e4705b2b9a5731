/*
 * Tests the camera control against two stub devices. They check selection by index, that a failed
 * select keeps the earlier filter, and that lock state follows the shared device across controls.
 */
using ValneVan;
using Xunit;

public unsafe class CalneTecTests
{
    /// <summary>
    /// The plug order sets the indices: the non-vendor device is index 0 among all devices, and the
    /// vendor device is index 0 among vendor devices.
    /// </summary>
    private static readonly IBaseFilter* mOther = VideoInputDevices.Plug(false);
    private static readonly IBaseFilter* mVendor = VideoInputDevices.Plug(true);

    // Plugs the cameras before any test.
    static CalneTecTests()
    {
    }

    [Fact]
    public void NewControlHasNoFilterAndDisposesOnce()
    {
        CalneTec camera = new CalneTec();
        Assert.True(camera.GetSourceFilter() == null);
        camera.Dispose();
        camera.Dispose();
    }

    [Fact]
    public void SelectCameraCountsVendorCamerasOnly()
    {
        using CalneTec camera = new CalneTec();
        Assert.True(camera.SelectCamera(0));
        Assert.True(camera.GetSourceFilter() == mVendor);
        // Only one vendor device is plugged, so index 1 fails and the vendor filter stays
        // selected.
        Assert.False(camera.SelectCamera(1));
        Assert.True(camera.GetSourceFilter() == mVendor);
    }

    [Fact]
    public void SelectAllCameraCountsEveryCamera()
    {
        using CalneTec camera = new CalneTec();
        Assert.True(camera.SelectAllCamera(0));
        Assert.True(camera.GetSourceFilter() == mOther);
    }

    [Fact]
    public void LockBelongsToTheVendorDevice()
    {
        using CalneTec first = new CalneTec();
        using CalneTec second = new CalneTec();
        Assert.False(first.LockCameraDevice());
        first.SelectAllCamera(0);
        // Index 0 among all devices is the non-vendor one, which cannot be locked.
        Assert.False(first.LockCameraDevice());
        first.SelectCamera(0);
        second.SelectCamera(0);
        // Both controls now hold the same vendor filter, which is still unlocked, so the unlock
        // fails.
        Assert.False(second.UnlockCameraDevice());
        Assert.True(first.LockCameraDevice());
        Assert.False(second.LockCameraDevice());
        // The second control releases the lock the first control took, because the flag lives on
        // the shared filter.
        Assert.True(second.UnlockCameraDevice());
    }
}
