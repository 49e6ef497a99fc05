/*
 * Holds the parsed sections of a program and runs them in a fixed order: imports first, so that
 * functions can be found, then declarations, so that every name exists before any statement runs.
 */
namespace UNITY.Language.ILTree
{
	/// <summary>
	/// Summary description for ProgramStructure.
	/// </summary>
	public class ProgramStructure
	{
		public string program_name;
		public SectionImport import_section;
		public SectionDeclare declare_section;
		public SectionInitially initially_section; //is allowed to be null
		public SectionAssign assign_section;

		public ProgramStructure(string name, SectionImport import, SectionDeclare declare, SectionInitially initially, SectionAssign assign)
		{
			program_name = name;
			import_section = import;
			declare_section = declare;
			initially_section = initially;
			assign_section = assign;
		}

		public void Interpret()
		{
			if (import_section != null) this.import_section.DoImport();
			if (declare_section != null) this.declare_section.Declare();
			// Execution is skipped when a parse error was flagged. assign_section has no null
			// check, so it must be present.
			if (!Unity_Program.parseError) 
			{
				if (initially_section != null) this.initially_section.DoExecute();
				this.assign_section.DoExecute();
			}
		}
	}
}
