using UnityEngine;

namespace Byn.Awrtc.Unity
{
    public static class UnityMediaHelper
    {
        /// <summary>
        /// Copies the frame into the texture; a missing texture or one of another size is replaced.
        /// </summary>
        public static void UpdateTexture(IFrame frame, ref Texture2D tex)
        {
            if (tex == null || tex.width != frame.Width || tex.height != frame.Height)
            {
                tex = new Texture2D(frame.Width, frame.Height, TextureFormat.RGBA32, false);
            }
            tex.LoadRawTextureData(frame.Buffer);
            tex.Apply();
        }
    }
}
