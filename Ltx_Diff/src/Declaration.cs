/*
 * Wraps one immutable string and orders instances by that string's culture-sensitive comparison.
 */
using System;

class Declaration : IComparable<Declaration> {
  private readonly string value;

  public Declaration (string value) { this.value = value; }

  public int CompareTo (Declaration other) { return value.CompareTo (other.value); }

  public string Value { get { return value; } }
}
