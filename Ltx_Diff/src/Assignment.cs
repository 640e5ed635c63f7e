/*
 * Holds an immutable pair of strings that compares by lValue only, so equal lValues sort as equal
 * whatever their rValues.
 */
using System;

class Assignment : IComparable<Assignment> {
  private readonly string lValue;
  private readonly string rValue;

  public Assignment (string lValue, string rValue) {
    this.rValue = rValue;
    this.lValue = lValue;
  }

  public int CompareTo (Assignment other) { return lValue.CompareTo (other.lValue); }

  public string LValue { get { return lValue; } }
  public string RValue { get { return rValue; } }
}
