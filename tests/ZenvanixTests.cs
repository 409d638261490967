using System;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using Xunit;
using ZENVANIX;

public class ZenvanixTests
{
    [ComVisible(true)]
    public class HostItem { }

    [ComVisible(true)]
    public class HostCollection : IEnumerable
    {
        public readonly HostItem[] Items = { new HostItem(), new HostItem() };
        public IEnumerator GetEnumerator() { return Items.GetEnumerator(); }
    }

    /// <summary>
    /// Release returns the count left after the matching AddRef, which is the current count.
    /// </summary>
    static int RefCount(IntPtr p)
    {
        Marshal.AddRef(p);
        return Marshal.Release(p);
    }

    [Fact]
    public void WrapperHoldsTheHostObjectAndReleasesItOnce()
    {
        var item = new HostItem();
        IntPtr p = Marshal.GetIUnknownForObject(item);
        int before = RefCount(p);
        Tool tool = new GXMGDCreatorTool().CreateFromDispatch(p, false);
        // The wrapper holds one reference of its own. Dispose drops it once, and a second Dispose
        // releases nothing.
        Assert.Equal(before + 1, RefCount(p));
        Assert.Same(item, tool.toObject());
        tool.Dispose();
        Assert.Equal(before, RefCount(p));
        tool.Dispose();
        Assert.Equal(before, RefCount(p));

        Tool detached = new GXMGDCreatorTool().CreateFromDispatch(p, false);
        // After Detach the reference count is back at before, and Dispose releases nothing more.
        detached.Detach();
        Assert.Equal(before, RefCount(p));
        detached.Dispose();
        Assert.Equal(before, RefCount(p));
        Marshal.Release(p);
    }

    [Fact]
    public void CollectionEnumeratorWalksTheHostItems()
    {
        var host = new HostCollection();
        IntPtr p = Marshal.GetIUnknownForObject(host);
        int before = RefCount(p);
        var items = new List<object>();
        using (Tools tools = new GXMGDCreatorTools().CreateFromDispatch(p, false))
        {
            foreach (Tool t in tools)
            {
                items.Add(t.toObject());
                // Each item wrapper is disposed here. After the using block, the count is back at
                // before.
                t.Dispose();
            }
        }
        Assert.Equal(host.Items, items);
        Assert.Equal(before, RefCount(p));
        Marshal.Release(p);
    }
}
