/*
 * Collects sections, bare declarations and name-value assignments during a parse, checks them for
 * duplicate names and can print them back out. The overridden hooks keep the current section in
 * lastSection, so declarations and assignments must arrive between BeginSection and EndSection.
 * Verify sorts the section list in place, and also the lists inside each section it checks, and
 * reports each duplicated name once through the shared ErrorHandler. That ErrorHandler also
 * receives the parser's own error output. Calling Write after Verify therefore prints sections in
 * sorted order rather than source order.
 */
using System.IO;
using System;
using System.Collections.Generic;
using Antlr.Runtime;

namespace LtxParser
{
    /// <summary>
    /// Extends the ltxParser base by overriding its hooks; the ErrorHandler given to the
    /// constructor serves both syntax errors and the duplicate checks.
    /// </summary>
    internal class LtxParser : ltxParser
    {
        public LtxParser(ITokenStream input, ErrorHandler errorHandler) : base(input)
        {
            this.errorHandler = errorHandler;
        }

        public override void BeginSection(string sectionName, string sectionType)
        {
            // Each call adds a new Section even when the name repeats, and later declarations and
            // assignments go into it; repeated names are reported by VerifySections rather than
            // merged.
            lastSection = new Section(sectionName, sectionType);
            sections.Add(lastSection);
        }

        public override void EndSection()
        {
            // Until the next BeginSection, AddDeclaration and AddAssignment would dereference this
            // null field.
            lastSection = null;
        }

        public override void AddDeclaration(string name)
        {
            lastSection.Declarations.Add(new Declaration(name));
        }

        public override void AddAssignment(string name, string value)
        {
            lastSection.Assignments.Add(new Assignment(name, value));
        }

        public override string GetErrorHeader(RecognitionException e)
        {
            // Header and message text both pass through the same ErrorHandler that Verify reports
            // to.
            return errorHandler.GetErrorHeader(e);
        }

        public override void EmitErrorMessage(string msg)
        {
            errorHandler.EmitErrorMessage(msg);
        }

        public void Verify()
        {
            // Nothing is reported when no section was parsed.
            if (sections.Count > 0)
            {
                VerifySections(sections, errorHandler);
            }
        }

        /// <summary>
        /// Sorting puts sections with equal names next to each other, so one pass finds duplicates
        /// by comparing each name to the previous one. For names a, a, b: the second a sets
        /// isDuplicate, then b emits one message for a and resets the flag. Only the first section
        /// in each run reaches the nested checks, so the contents of its repeated copies are
        /// neither sorted nor checked.
        /// </summary>
        private static void VerifySections(List<Section> sections, ErrorHandler errorHandler)
        {
            sections.Sort();
            string current = null;
            bool isDuplicate = false;
            foreach (Section section in sections)
            {
                if (current == section.Name)
                {
                    isDuplicate = true;
                }
                else
                {
                    if (isDuplicate)
                    {
                        errorHandler.EmitErrorMessage("duplicate section \"" + current + "\"");
                        isDuplicate = false;
                    }
                    current = section.Name;
                    if (section.Declarations.Count > 0)
                    {
                        VerifyDeclarations(section.Declarations, section.Name, errorHandler);
                    }

                    if (section.Assignments.Count > 0)
                    {
                        VerifyAssignments(section.Assignments, section.Name, errorHandler);
                    }
                }
            }

            // Covers a run that ends the list, as in a, b, b, where no later name comes along to
            // trigger the report.
            if (isDuplicate)
            {
                errorHandler.EmitErrorMessage("duplicate section \"" + current + "\"");
            }
        }

        /// <summary>
        /// Uses the same adjacent-run scan as VerifySections to report each repeated declaration
        /// name once per section. The list is sorted in place, so Write later prints it in name
        /// order.
        /// </summary>
        private static void VerifyDeclarations(List<Declaration> declarations, string sectionName, ErrorHandler errorHandler)
        {
            declarations.Sort();
            string current = null;
            bool isDuplicate = false;
            foreach (Declaration declaration in declarations)
            {
                if (current == declaration.Name)
                {
                    isDuplicate = true;
                }
                else
                {
                    if (isDuplicate)
                    {
                        errorHandler.EmitErrorMessage("duplicate declaration of \"" + current + "\" in section \"" + sectionName + "\"");
                        isDuplicate = false;
                    }
                    current = declaration.Name;
                }
            }

            if (isDuplicate)
            {
                errorHandler.EmitErrorMessage("duplicate declaration of \"" + current + "\" in section \"" + sectionName + "\"");
            }
        }

        /// <summary>
        /// Matches assignments by left-hand side only, so x = 1 and x = 2 count as duplicates
        /// whatever their values.
        /// </summary>
        private static void VerifyAssignments(List<Assignment> assignments, string sectionName, ErrorHandler errorHandler)
        {
            assignments.Sort();
            string current = null;
            bool isDuplicate = false;
            foreach (Assignment assignment in assignments)
            {
                if (current == assignment.LValue)
                {
                    isDuplicate = true;
                }
                else
                {
                    if (isDuplicate)
                    {
                        errorHandler.EmitErrorMessage("duplicate assignment of \"" + current + "\" in section \"" + sectionName + "\"");
                        isDuplicate = false;
                    }
                    current = assignment.LValue;
                }
            }

            if (isDuplicate)
            {
                errorHandler.EmitErrorMessage("duplicate assignment of \"" + current + "\" in section \"" + sectionName + "\"");
            }
        }

        /// <summary>
        /// Prints each section as a header line such as "[ a ] : b", or "[ a ]" when the type is
        /// empty. Its declarations follow, then its assignments, each on a tab-indented line.
        /// Declarations and assignments lose their interleaving from the source because they are
        /// kept in separate lists.
        /// </summary>
        public void Write(TextWriter writer)
        {
            foreach (Section section in sections)
            {
                writer.Write("[ " + section.Name + " ]");
                if (section.Type.Length > 0)
                {
                    writer.Write(" : " + section.Type);
                }
                writer.WriteLine();
                foreach (Declaration declaration in section.Declarations)
                {
                    writer.WriteLine("\t" + declaration.Name);
                }

                foreach (var assignment in section.Assignments)
                {
                    writer.WriteLine("\t" + assignment.LValue + " = " + assignment.RValue);
                }
            }
        }

        private ErrorHandler errorHandler;
        /// <summary>
        /// Holds one parsed section; its two lists are never replaced, only appended to through
        /// lastSection and sorted by Verify.
        /// </summary>
        private class Section : IComparable<Section>, IEquatable<Section>
        {
            public Section(string name, string type)
            {
                this.name = name;
                this.type = type;
            }

            public string Name
            {
                get { return name; }
            }

            public string Type
            {
                get { return type; }
            }

            public List<Declaration> Declarations
            {
                get { return declarations; }
            }

            public List<Assignment> Assignments
            {
                get { return assignments; }
            }

            /// <summary>
            /// Ordering and equality both use the name only; CompareTo is culture-sensitive, and
            /// Equals is ordinal.
            /// </summary>
            public int CompareTo(Section other)
            {
                return name.CompareTo(other.name);
            }

            public bool Equals(Section other)
            {
                return name.Equals(other.name);
            }

            private readonly string name;
            private readonly string type;
            private readonly List<Declaration> declarations = new List<Declaration>();
            private readonly List<Assignment> assignments = new List<Assignment>();
        }

        /// <summary>
        /// Target of AddDeclaration and AddAssignment; null outside a section.
        /// </summary>
        private Section lastSection;
        /// <summary>
        /// Kept in source order until Verify sorts it.
        /// </summary>
        private readonly List<Section> sections = new List<Section>();

        /// <summary>
        /// As with Section, ordering uses culture-sensitive CompareTo and equality is ordinal.
        /// </summary>
        private class Declaration : IComparable<Declaration>, IEquatable<Declaration>
        {
            public Declaration(string name)
            {
                this.name = name;
            }

            public string Name
            {
                get { return name; }
            }

            public int CompareTo(Declaration other)
            {
                return name.CompareTo(other.name);
            }

            public bool Equals(Declaration other)
            {
                return name.Equals(other.name);
            }

            private readonly string name;
        }

        /// <summary>
        /// RValue is carried for output only; sorting and equality look at LValue alone.
        /// </summary>
        private class Assignment : IComparable<Assignment>, IEquatable<Assignment>
        {
            public Assignment(string lValue, string rValue)
            {
                this.lValue = lValue;
                this.rValue = rValue;
            }

            public string LValue
            {
                get { return lValue; }
            }

            public string RValue
            {
                get { return rValue; }
            }

            public int CompareTo(Assignment other)
            {
                return lValue.CompareTo(other.lValue);
            }

            public bool Equals(Assignment other)
            {
                return lValue.Equals(other.lValue);
            }

            private readonly string lValue;
            private readonly string rValue;
        }
    }
}
