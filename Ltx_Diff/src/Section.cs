/*
 * Groups a section's name and label with Nemerle lists of its declarations and assignments in
 * readonly fields; sections are ordered by name only.
 */
using System;
using Nemerle.Core;

class Section : IComparable<Section> {
  private readonly string name;
  private readonly string label;
  private readonly list<Declaration> declarations;
  private readonly list<Assignment> assignments;

  public Section (string name, string label, list<Declaration> declarations, list<Assignment> assignments) {
    this.assignments = assignments;
    this.declarations = declarations;
    this.label = label;
    this.name = name;
  }

  /// <summary>
  /// Label and contents are ignored, so two sections with the same name compare as equal.
  /// </summary>
  public int CompareTo (Section other) { return name.CompareTo (other.name); }

  public string Name { get { return name; } }
  public string Label { get { return label; } }
  public list<Declaration> Declarations { get { return declarations; } }
  public list<Assignment> Assignments { get { return assignments; } }
}
