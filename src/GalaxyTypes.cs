/*
 * Four GalaxyRange presets, each filling its bounds in its constructor. Integer pairs go to the
 * int SetRange overload and float pairs to the float one. DebugGalaxy uses the same values as
 * SpiralGalaxy.
 */
using UnityEngine;

public class DebugGalaxy : GalaxyRange
{
	public DebugGalaxy()
	{
		//Make a range
		SetRange("systemCount",		100000, 10000000);
		// The upper bound is exclusive, so spiral galaxies get 2 to 7 arms.
		SetRange("armCount",		2,		8);
		SetRange("drift", 			0.1f,	0.5f);
		// GenerateProperties replaces tightness with 1/windings, so this range only uses up a
		// random draw. It does not shape the result.
		SetRange("tightness",		0.1f,	1.0f);
		SetRange("windings",		2f,		6f);
		SetRange("hubRadius",		10f,	50f);
		SetRange("starRadius",		1.5f,	10f);
		SetRange("totalRadius",		25000f, 64000f);
	}
}

public class SpiralGalaxy : GalaxyRange
{
	public SpiralGalaxy()
	{
		//Make a range
		SetRange("systemCount",		100000, 10000000);
		SetRange("armCount",		2,		8);
		SetRange("drift", 			0.1f,	0.5f);
		SetRange("tightness",		0.1f,	1.0f);
		SetRange("windings",		2f,		6f);
		SetRange("hubRadius",		10f,	50f);
		SetRange("starRadius",		1.5f,	10f);
		SetRange("totalRadius",		25000f, 64000f);
	}
}

public class EllipticalGalaxy : GalaxyRange
{
	public EllipticalGalaxy()
	{
		SetRange("systemCount",		1000,	10000000);
		// Because Next excludes the upper bound, 7..8 always gives 7 arms.
		SetRange("armCount",		7,		8);
		SetRange("drift", 			0.1f,	1.0f);
		SetRange("tightness",		0.5f,	1.0f);
		SetRange("windings",		4f,		12f);
		SetRange("hubRadius",		10f,	50f);
		SetRange("starRadius",		1.5f,	10f);
		SetRange("totalRadius",		10000f,	64000f);
	}
}

public class IrregularGalaxy : GalaxyRange
{
	public IrregularGalaxy()
	{
		SetRange("systemCount",		1000,	10000000);
		SetRange("armCount",		1,		5);
		SetRange("drift", 			1.0f,	5.0f);
		SetRange("tightness",		1.0f,	2.0f);
		SetRange("windings",		0.1f,	12f);
		SetRange("hubRadius",		1000f,	50000f);
		SetRange("starRadius",		1.5f,	10f);
		SetRange("totalRadius",		6000f,	64000f);
	}
}
