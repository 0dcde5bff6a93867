using System.Drawing;

namespace Lorneno.Client.Resources
{
    /// <summary>
    /// The pictures of the setup wizard's three steps, plain and highlighted. They are blank
    /// placeholders of the size of the wizard's step boxes: the product's artwork is not in the
    /// repository.
    /// </summary>
    public static class Images
    {
        public static Image IMG_STEP1 { get { return Blank(); } }
        public static Image IMG_STEP2 { get { return Blank(); } }
        public static Image IMG_STEP3 { get { return Blank(); } }
        public static Image IMG_STEP1_HIGHLIGHT { get { return Blank(); } }
        public static Image IMG_STEP2_HIGHLIGHT { get { return Blank(); } }
        public static Image IMG_STEP3_HIGHLIGHT { get { return Blank(); } }

        private static Image Blank()
        {
            return new Bitmap(168, 111);
        }
    }
}
