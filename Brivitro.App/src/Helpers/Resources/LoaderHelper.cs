/*
 * Maps a frame number from 1 to 8 onto the matching loader frame bitmap in the shared resource
 * class. Any other number falls back to the first frame.
 */
using System.Drawing;

namespace Brivitro.App.Helpers.Resources
{
    using Brivitro.Resources;

    public static class LoaderHelper
    {
        /// <summary>
        /// Equals the number of cases in GetLoaderFrame, so a caller counting from 1 up to this
        /// value reaches each bitmap once. Raising it without adding cases makes the higher numbers
        /// show frame 1.
        /// </summary>
        public const int NUMBER_OF_FRAMES = 8;

        public static Bitmap GetLoaderFrame(int frame)
        {
            Bitmap loaderFrame;
            switch (frame)
            {
                case 1:
                    loaderFrame = Resources.loader_frame_1;
                    break;
                case 2:
                    loaderFrame = Resources.loader_frame_2;
                    break;
                case 3:
                    loaderFrame = Resources.loader_frame_3;
                    break;
                case 4:
                    loaderFrame = Resources.loader_frame_4;
                    break;
                case 5:
                    loaderFrame = Resources.loader_frame_5;
                    break;
                case 6:
                    loaderFrame = Resources.loader_frame_6;
                    break;
                case 7:
                    loaderFrame = Resources.loader_frame_7;
                    break;
                case 8:
                    loaderFrame = Resources.loader_frame_8;
                    break;
                // Out-of-range input such as 0, 9 or a negative number returns frame 1 instead of
                // throwing, so a counter that overruns starts again at the first image.
                default:
                    loaderFrame = Resources.loader_frame_1;
                    break;
            }

            return loaderFrame;
        }
    }
}
