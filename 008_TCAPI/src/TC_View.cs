/*
 * Wraps a ZENVANIX view and gives access to refresh, auto-refresh, zoom to extents, the screen
 * centre and corners, and the view's model. Each instance registers with TcObjsManager when built;
 * its finalizer unregisters it and then releases the view. After Dispose, the methods that read
 * tc_view throw.
 */
using ZENVANIX;

namespace TC_API
{
    public class TC_View
    {
        public ZENVANIX.View tc_view;

        public TC_View(ZENVANIX.View view)
        {
            TcObjsManager.Add(this);
            tc_view = view;
        }

        ~ TC_View()
        {
            TcObjsManager.Remove(this);
            Dispose();
        }
        public void Dispose()
        {
            if (tc_view != null)
            {
                tc_view.Dispose();
                this.tc_view = null;
            }
        }

        public void autorefresh(bool enable)
        {
            tc_view.Update = enable;
        }

        public TC_IntArray center()
        {
            TC_IntArray center_of_screen = new TC_IntArray();

            // get the screen measurements
            center_of_screen.Add((int)(tc_view.ScreenWidth/2.0));
            // Each half is truncated toward zero by the int cast; a 1025 by 769 screen gives (512,
            // 384).
            center_of_screen.Add((int)(tc_view.ScreenHeight/2.0));
            return center_of_screen;
        }

        /// <summary>
        /// Indices 0 to 3 give (0,0), (width,0), (0,height) and (width,height); any other index
        /// returns an empty array.
        /// </summary>
        public TC_IntArray corner(int index)
        {
            TC_IntArray screen_coords = new TC_IntArray();

            // for now chosen to be the screen height/width
            if(index == 0)
            {
                screen_coords.Add(0);
                screen_coords.Add(0);
            }
            else if( 1 == index)
            {
                screen_coords.Add(tc_view.ScreenWidth);
                screen_coords.Add(0);
            }
            else if( 2 == index)
            { 
                screen_coords.Add(0);
                screen_coords.Add(tc_view.ScreenHeight);
            }
            else if( 3 == index)
            {
                screen_coords.Add(tc_view.ScreenWidth);
                screen_coords.Add(tc_view.ScreenHeight);
            }

            return screen_coords;
        }

        public TC_View invalidate()
        {
            // Has the same effect and result as refresh.
            return refresh();
        }

        public TC_Model model()
        {
            TC_Model tc_model = null;

            // Each call builds a new TC_Model from the view's drawing.
            tc_model = new TC_Model(tc_view.Drawing);
            return tc_model;
        }

        // re-displays view
        public TC_View refresh()
        {
            tc_view.Refresh();
            return this;
        }

        public void write_image(string filename, int width, int height, 
                                bool antialias, float compression)
        {
        }

        public TC_View zoom(double zoom_or_ents)
        {
            return null;
        }

        public TC_View zoom_extents()
        {
            // The view is zoomed, but null is returned rather than this view.
            tc_view.ZoomToExtents();
            return null;
        }
    }
}
