// Stand-in for the designer-generated GRIB2AppTools.Properties.Resources (Properties/Resources.resx),
// which is not in the sources. Only the member the code calls: ResIMAGE_JAPAN, the map of Japan
// (118-150E x 20-48N) drawn under frm004_View. The map art is missing, so this is a blank placeholder:
// a white 512 x 672 32bpp (not indexed) bitmap, a fresh instance on each get as the generated getter gives.
namespace GRIB2AppTools.Properties {
    
    internal class Resources {
        
        internal static System.Drawing.Bitmap ResIMAGE_JAPAN {
            get {
                System.Drawing.Bitmap obj = new System.Drawing.Bitmap(512, 672, System.Drawing.Imaging.PixelFormat.Format32bppArgb);
                using (System.Drawing.Graphics g = System.Drawing.Graphics.FromImage(obj)) {
                    g.Clear(System.Drawing.Color.White);
                }
                return obj;
            }
        }
    }
}
