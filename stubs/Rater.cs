// Stand-in for the rate-this-app prompt, which is not rebuilt here: the prompt is never shown.
public static class Rater
{
	public static bool IsRaterDisplayed;
}
