using Byn.Awrtc;
using Byn.Awrtc.Unity;
using UnityEngine;

//Second part of CustomSignalingApp: copying frames into the texture
public partial class CustomSignalingApp
{
    /// <summary>
    /// Makes or resizes the texture as needed and loads the frame into it.
    /// </summary>
    private void UpdateTexture(ref Texture2D tex, IFrame frame)
    {
        UnityMediaHelper.UpdateTexture(frame, ref tex);
    }
}
