/*
 * Supplies empty virtual hooks that the parser rules call in the order BeginSection, then
 * AddAssignment or AddDeclaration once per non-blank command, then EndSection; a derived class can
 * override them to receive parsed content.
 */
using System.Collections.Generic;

namespace TestApp.ltxInterpreter
{
    public partial class ltxParser
    {
        #region Section 
        public virtual void BeginSection(string name, string type, int line)
        {
        }

        public virtual void EndSection()
        {

        }
        #endregion

        #region Statement
        public virtual void AddDeclaration(string value, List<string> valueType, int line)
        {

        }

        public virtual void AddAssignment
        (string lValue, string lValueType, string rValue, List<string> rValueType, int line)
        {

        }
        #endregion
    }
}
