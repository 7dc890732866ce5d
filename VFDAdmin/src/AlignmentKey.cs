/*
 * Holds a mutable pair of integers plus a text label, with both Equals overloads routing to the
 * typed comparison.
 */
using System;

public sealed class AlignmentKey : IEquatable<AlignmentKey>
{
    private string label;
    private int major;
    private int minor;

    /// <summary>
    /// The label stays null until SetLabel is called.
    /// </summary>
    public AlignmentKey(int major, int minor)
    {
        SetMajor(major);
        SetMinor(minor);
    }

    public override bool Equals(object other)
    {
        // A null or non-AlignmentKey argument becomes null through the as cast, so the typed
        // overload returns false.
        return Equals(other as AlignmentKey);
    }

    public bool Equals(AlignmentKey other)
    {
        if (other == null)
        {
            return false;
        }
        // Minor is checked only once the majors match: (2,5) against (2,7) reaches the minor test
        // and fails.
        if (GetMajor().Equals(other.GetMajor()))
        {
            return GetMinor().Equals(other.GetMinor());
        }
        return false;
    }

    public override int GetHashCode()
    {
        unchecked
        {
            return (GetMajor() * 31) + GetMinor();
        }
    }

    public string GetLabel()
    {
        return label;
    }

    public void SetLabel(string value)
    {
        label = value;
    }

    public int GetMajor()
    {
        return major;
    }

    public void SetMajor(int value)
    {
        major = value;
    }

    public int GetMinor()
    {
        return minor;
    }

    public void SetMinor(int value)
    {
        minor = value;
    }

    /// <summary>
    /// The layout designer keeps a horizontal alignment as the major and a vertical one as the minor.
    /// </summary>
    public int GetHorizontalAlignment()
    {
        return GetMajor();
    }

    public int GetVerticalAlignment()
    {
        return GetMinor();
    }
}
