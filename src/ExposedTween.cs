public static class ExposedTween
{
	/// <summary>
	/// Quintic ease in and out from start to end as value goes from 0 to 1.
	/// </summary>
	public static float easeInOutQuint(float start, float end, float value)
	{
		value /= .5f;
		end -= start;
		if (value < 1)
		{
			return end * 0.5f * value * value * value * value * value + start;
		}
		value -= 2;
		return end * 0.5f * (value * value * value * value * value + 2) + start;
	}
}
