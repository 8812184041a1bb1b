/*
 * Holds Variable objects in the inherited objects list, giving lookup by position or by exact name
 * (first match, null when none). RenameAll rewrites the root part of treatment- and loop-scoped
 * variable names and reports each rename to OnVariableRenamed subscribers. The rest of the
 * collection counts names case-insensitively, filters by scope, sorts in place, dumps text above a
 * minimum scope, and makes deep copies.
 */
using System;
using System.Collections;
using Mitanor.MelnoRen.ToolBox;

namespace Mitanor.MelnoRen.PaseoObjects
{
	/// <summary>
	/// VariableCollection is a strongly typed collection of Variable
	/// </summary>
	[Serializable]
	public sealed class VariableCollection : PaseoObjectCollection
	{
		#region Delegates

		public delegate void VariableRenamedEventHandler(string oldVariableName, string newVariableName);

		#endregion

		#region Event Variables

		/// <summary>
		/// Backing delegate for OnVariableRenamed; null while no handler is attached, which
		/// RenameAll and IsVariableRenamedEventHooked both test.
		/// </summary>
		private VariableRenamedEventHandler	variableRenamedEvent;

		#endregion
		 
		#region Events

		#region Variable Renamed

		/// <summary>
		/// Event raised when a variable is renamed
		/// </summary>
		public event VariableRenamedEventHandler OnVariableRenamed
		{
			// Synchronized makes add and remove lock on this instance, so concurrent subscriptions
			// do not lose handlers.
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			add
			{
				variableRenamedEvent += value;
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			remove
			{
				variableRenamedEvent -= value;
			}
		}

		#endregion

		#endregion

		#region Properties

		/// <summary>
		/// Access variables by INDEX
		/// </summary>
		public Variable this [int index]
		{
			get { return (Variable)this.objects[index];	}
		}


		/// <summary>
		/// Access variables by KEY
		/// </summary>
		public Variable this [string name]
		{
			get 
			{
				// The match is exact and case-sensitive, unlike GetVariablesCount, which ignores
				// case.
				foreach (Variable variable in this.objects)
				{
					if( variable.Name== name	)
						return variable;
				}

				return null;
			}
		}
		#endregion

		#region Constructors

		/// <summary>
		/// VariableCollection constructor
		/// </summary>
		public VariableCollection(): base()
		{
		}

		#endregion

		#region Public Function

		public void	RenameAll( string oldRootName, string newRootName)
		{

			foreach(Variable variable in this.objects)
			{
				// The variables of treatments and loops are renamed; Scenario scope is left alone.
				if( variable.Scope <= PaseoScope.Treatment)
				{
					// The new name is always root, dot, property part: if the extractor splits
					// "T1.Status" into "T1" and "Status", renaming T1 to T2 yields "T2.Status".
					string rootName = VariableExtractor.GetVariableName(variable.Name);

					if( rootName.Equals(oldRootName) )
					{
						// The old name is saved before overwriting so the event can report both
						// names.
						string oldVarName = variable.Name;
						variable.Name = string.Format("{0}.{1}", newRootName, 
															VariableExtractor.GetPropertyName(variable.Name) );
						
						if( variableRenamedEvent != null )
							variableRenamedEvent( oldVarName, variable.Name);
					}
				}
			}
		}


		public int GetVariablesCount(string variableName)
		{
			ArrayList variables = new ArrayList();

			foreach(Variable var in this.objects)
			{
				// Both sides are lowercased, so "Var" and "VAR" count as the same name.
				if( var.Name.ToLower() == variableName.ToLower() )
					variables.Add(var);
			}			
			return variables.Count;
		}

		public VariableCollection GetVariablesByScope( PaseoScope scope )
		{
			// The result holds the same Variable instances, not copies, so changes made through it
			// show up in this collection.
			VariableCollection vcOut = new VariableCollection();

			foreach(Variable var in this.objects)
			{
				if( var.Scope==scope )
					vcOut.Add( var );
			}			
			return vcOut;
		}

		public void Sort()
		{
			// Bubble sort by Variable.CompareTo; swapping only when strictly greater keeps equal
			// items in their original order, and empty or one-item lists skip the loop.
			for(int i=0; i<(this.objects.Count-1); i++)
			{
				for(int j=0; j<(this.objects.Count-1-i); j++)
				{
					Variable leftVariable = (Variable) this.objects[j];
					Variable rightVariable = (Variable) this.objects[j+1];

					if( leftVariable.CompareTo(rightVariable) > 0 )
					{
						this.objects[j]		= rightVariable;
						this.objects[j+1]	= leftVariable;
					}
				}
			}
		}


		#endregion

		#region private functions

		public bool IsVariableRenamedEventHooked()
		{
			if( variableRenamedEvent!=null ) return true;
			return false;
		}

		public override string ToString()
		{
			// Uses Scenario as the minimum scope, so only variables whose scope compares at or
			// above Scenario are listed.
			return this.ToString(PaseoScope.Scenario);
		}

		/// <summary>
		/// ToString
		/// </summary>
		/// <returns></returns>
		public string ToString(PaseoScope filter)
		{
			string varList = string.Empty;
			foreach (Variable varDef in this.objects)
				if( varDef.Scope>=filter )
					varList += string.Format("=> Variable {0} : Value = {2} Type = {1} Scope = {3} ReadOnly = {4}\n", varDef.Name, varDef.Type.ToString(), varDef.GetStringValue(),varDef.Scope.ToString(), varDef.ReadOnly.ToString());

			return varList;
		}

		#endregion  

		#region ICloneable Members

		public override object Clone()
		{
			// Deep copy through Variable.Clone; subscribers of OnVariableRenamed are not carried
			// over to the copy.
			VariableCollection vcOut = new VariableCollection();

			foreach( Variable var in objects )
				vcOut.Add(var.Clone() as Variable );

			return vcOut;
		}

		#endregion
	}
}
