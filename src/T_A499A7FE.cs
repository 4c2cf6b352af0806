using UnityEngine;

/// <summary>
/// Smooth noise for camera shake: a value that wanders between -1 and 1 as its input moves, the
/// same for the same input, with one independent track per axis.
/// </summary>
public static class T_A499A7FE
{
    /// <summary>
    /// Three independent noise values at t, each in -1..1; nearby t give nearby values, and whole
    /// numbers of t are the lattice points between which the value is eased.
    /// </summary>
    public static Vector3 GetVector3(float t)
    {
        return new Vector3(GetFloat(t, 0), GetFloat(t, 1), GetFloat(t, 2));
    }

    private static float GetFloat(float t, int track)
    {
        float cell = Mathf.Floor(t);
        float f = t - cell;
        float s = f * f * (3f - 2f * f);
        int i = (int)cell;
        return Mathf.Lerp(Lattice(i, track), Lattice(i + 1, track), s);
    }

    /// <summary>
    /// A fixed pseudo-random value in -1..1 for each lattice point and track (integer hash).
    /// </summary>
    private static float Lattice(int i, int track)
    {
        unchecked
        {
            uint h = (uint)i * 374761393u + (uint)track * 668265263u;
            h = (h ^ (h >> 13)) * 1274126177u;
            h ^= h >> 16;
            return (h & 0xFFFFFF) / (float)0xFFFFFF * 2f - 1f;
        }
    }
}
