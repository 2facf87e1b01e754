/// <summary>
/// Public start and end frame numbers, both zero by default and never checked.
/// </summary>
public sealed class FrameRange
{
    public int StartFrame;
    public int EndFrame;

	public FrameRange()
	{
		StartFrame = 0;
		EndFrame = 0;
	}

	public FrameRange(int startFrame, int endFrame)
	{
		StartFrame = startFrame;
		EndFrame = endFrame;
	}
}
