/*
 * Defines the two statement kinds a section runs. An assignment performs its assigns and then
 * reloads the write memory. A quantified statement loads each bound-value snapshot in turn and
 * runs its inner statements under it, setting its bounded values up before use and tearing them
 * down afterwards.
 */
using System;
using System.Collections;

namespace UNITY.Language.ILTree
{
	public abstract class Statement
	{	
		abstract public void DoExecute();	
		abstract public void EvaluateQuants();
	}


	public class AssignStatement : Statement 
	{
		public ArrayList assign_list;
		public AssignStatement(ArrayList assignls){assign_list = assignls;}
		public override void DoExecute()
		{
			Unity_Program unity_pg = Unity_Program.GetUnity_Program();
			foreach(Assign assign in assign_list)
			{
				assign.DoAssign();
			}			
			// Once every assign in the list has run, the write snapshot is loaded back in as a
			// read snapshot.
			MemorySnapShot memory1 = unity_pg.makeMemSnapShot(MemoryType.Write);
			memory1.type=MemoryType.Read; //Cloning MemorySnapShot
			memory1.LoadIn();
			if(Unity_Program.memoryFlag) 
				Console.WriteLine(memory1.ToString());
			if(Unity_Program.breakFlag)
			{
				// In step mode each statement waits for a line of input; typing run or Run turns
				// stepping off, and any other input keeps it on.
				string input = Console.ReadLine();
				if(input=="run" || input =="Run")
					Unity_Program.breakFlag = false;
			}
		}
		public override void EvaluateQuants()
		{
			for(int i=0; i<assign_list.Count;i++)
				((Assign) assign_list[i]).EvaluateQuants();
		}
	}

	public class QuantStatement : Statement
	{
		public ArrayList statement_list;
		public Quantification quant;
		public QuantStatement(Quantification quant, ArrayList stmls)
		{
			this.quant = quant;
			this.statement_list=stmls;
		}
		public override void DoExecute()
		{
			Unity_Program unity_pg = Unity_Program.GetUnity_Program();
			quant.InitializeBounded();
			foreach (MemorySnapShot mem in quant.bounded_values)
			{
				mem.LoadIn();
				foreach (Statement statement in statement_list)
				{
					// Nested quantified statements are skipped here and run once after this loop,
					// each binding its own values.
					if(!(statement is QuantStatement))
						statement.DoExecute();
				}
			}
			foreach (Statement statement in statement_list)
			{					
				if(statement is QuantStatement)
					statement.DoExecute();					
			}
			MemorySnapShot memory2 = unity_pg.makeMemSnapShot(MemoryType.Write);
			memory2.type=MemoryType.Read; //Cloning MemorySnapShot
			memory2.LoadIn();
			Console.WriteLine(memory2.ToString());
			quant.DeInitializeBounded();
		}
		public override void EvaluateQuants()
		{
			// Unlike DoExecute, this recurses into nested quantified statements under every bound
			// value.
			quant.InitializeBounded();
			quant.Evaluate();
			foreach (MemorySnapShot mem in quant.bounded_values)
			{
				mem.LoadIn();
				foreach (Statement statement in statement_list)
				{
					statement.EvaluateQuants();	
				}				
			}
			quant.DeInitializeBounded();
			
		}
	}
}
