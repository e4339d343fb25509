namespace Byn.Awrtc
{
    /// <summary>
    /// One video frame: RGBA32 pixels, top row first.
    /// </summary>
    public interface IFrame
    {
        byte[] Buffer { get; }
        int Width { get; }
        int Height { get; }
    }

    /// <summary>
    /// IFrame over a managed copy of the pixels.
    /// </summary>
    public class BufferedFrame : IFrame
    {
        private byte[] mBuffer;
        private int mWidth;
        private int mHeight;

        public byte[] Buffer { get { return mBuffer; } }
        public int Width { get { return mWidth; } }
        public int Height { get { return mHeight; } }

        public BufferedFrame(byte[] buffer, int width, int height)
        {
            mBuffer = buffer;
            mWidth = width;
            mHeight = height;
        }
    }
}
