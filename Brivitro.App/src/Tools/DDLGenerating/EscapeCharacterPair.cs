/*
 * Holds an opening and a closing string and gives the pair value equality, so two pairs match when
 * both strings are ordinally equal.
 */
using System;

namespace Brivitro.App.Tools.DDLGenerating;

public struct EscapeCharacterPair
{
    public EscapeCharacterPair(string openCharacter, string closeCharacter)
    {
        OpenCharacter = openCharacter;
        CloseCharacter = closeCharacter;
    }

    public string OpenCharacter { get; set; }
    public string CloseCharacter { get; set; }

    /// <summary>
    /// Returns false for null or any other type; two default pairs (both strings null) are equal.
    /// </summary>
    public override readonly bool Equals(object obj)
    {
        return obj is EscapeCharacterPair pair &&
               OpenCharacter == pair.OpenCharacter &&
               CloseCharacter == pair.CloseCharacter;
    }

    public override readonly int GetHashCode()
    {
        // Combines the same two strings that Equals compares, so equal pairs hash alike.
        return HashCode.Combine(OpenCharacter, CloseCharacter);
    }

    public static bool operator ==(EscapeCharacterPair left, EscapeCharacterPair right)
    {
        return left.Equals(right);
    }

    public static bool operator !=(EscapeCharacterPair left, EscapeCharacterPair right)
    {
        // Defined through == so the two operators never disagree.
        return !(left == right);
    }
}
