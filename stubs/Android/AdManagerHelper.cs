// Stand-in for the game's Java ad-view helper com.unity3d.player.AdManagerHelper (behind the
// game's AdManagerNative) and android.widget.FrameLayout: one frame layout per ad position, kept
// in FrameLayouts until removeViewFromRootView takes it away.
using System.Collections.Generic;
using UnityEngine;

namespace Android
{
    [JavaClass("com.unity3d.player.AdManagerHelper")]
    public static class AdManagerHelper
    {
        public static readonly Dictionary<string, FrameLayout> FrameLayouts = new Dictionary<string, FrameLayout>();

        public static FrameLayout getFrameLayoutForSplash(string id, object activity) => Layout(id, 0, 0, true);
        public static FrameLayout getFrameLayout(string id, object activity) => Layout(id, 0, 0, false);
        public static FrameLayout getFrameLayout(string id, object activity, int x, int y) => Layout(id, x, y, false);
        public static void removeViewFromRootView(object activity, string id) => FrameLayouts.Remove(id);

        static FrameLayout Layout(string id, int x, int y, bool splash)
        {
            if (!FrameLayouts.TryGetValue(id, out var layout))
                FrameLayouts[id] = layout = new FrameLayout { Id = id };
            layout.X = x;
            layout.Y = y;
            layout.Splash = splash;
            return layout;
        }
    }

    [JavaClass("android.widget.FrameLayout")]
    public class FrameLayout
    {
        public string Id;
        public int X, Y;
        public bool Splash;
    }
}
