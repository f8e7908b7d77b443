/*
 * Edits a copy of the passed condition and returns the result through SelectedCondition. The list
 * holds a "no condition" entry and three condition type names. Picking an entry replaces the
 * working condition with a new instance of that type and shows it in the property grid. Edits in
 * the grid set the modified flag, so leaving an edited entry first asks the user to confirm, and a
 * No answer restores the previous entry. The description label is rebuilt from a resource key made
 * from the condition's runtime type name whenever the condition changes.
 */
using System;
using System.Windows.Forms;
using Infragistics.Win.UltraMessageBox;

using Infragistics.Shared;

namespace Infragistics.Win.Design
{
	/// <summary>
	/// Dialog for choosing and editing an ICondition.
	/// </summary>
	public partial class ConditionEditor : System.Windows.Forms.Form
	{
		// these 3 string should not be localized because they are the actual type names.
		private const string OperatorCondition_Name		= "OperatorCondition";
		/// <summary>
		/// These values are compared with GetType().Name in InitializeUI and used as switch labels,
		/// so they must match the class names exactly.
		/// </summary>
		private const string RangeCondition_Name		= "RangeCondition";
		private const string ContainedInListCondition_Name		= "ContainedInListCondition";
		
		private static readonly string No_Condition_String = SR.GetString("LS_ConditionEditor_No_Condition_String");

		/// <summary>
		/// Holds the entry shown before the current change, so a declined switch can reselect it.
		/// </summary>
		private string lastSelectedItem		= string.Empty;
		private ICondition selectedCondition;
		private bool modified;
		/// <summary>
		/// Reselecting the previous entry inside the handler raises SelectedIndexChanged again, and
		/// this flag makes that nested call return at once.
		/// </summary>
		private bool isInOnSelectedIndexChanged;

		#region Constructor

		public ConditionEditor( ICondition initialValue )
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			// Localization
			this.InitializeUI( initialValue );
		}

		#endregion //Constructor

		#region InitializeUI

		private void InitializeUI( ICondition initialValue )
		{
			// localize controls
			this.Text				= SR.GetString("LS_ConditionEditor_Title");
			this.lblConditions.Text	= SR.GetString("LS_ConditionEditor_Label");
			this.cmdOk.Text			= SR.GetString("LS_ConditionEditor_Ok");
			this.cmdCancel.Text		= SR.GetString("LS_ConditionEditor_Cancel");
			lblClassDescription.Text = string.Empty;


			// The grid works on the result of Clone rather than on initialValue; a null
			// initialValue starts with no condition.
			selectedCondition = initialValue != null ? 
				initialValue.Clone() as ICondition :
				null;

			propGrid.SelectedObject = selectedCondition;
			UpdateClassDescription();


			// add items to a ListBox
			this.lstConditions.Items.Clear();
			this.lstConditions.Items.Add( No_Condition_String );
			this.lstConditions.Items.Add( OperatorCondition_Name );
			this.lstConditions.Items.Add( RangeCondition_Name );
			this.lstConditions.Items.Add( ContainedInListCondition_Name );

			// If the type name matches none of the three entries, nothing is selected and
			// lastSelectedItem becomes null, so the first switch away will not prompt.
			if ( selectedCondition != null )
			{
				string name = selectedCondition.GetType().Name;	//will return the name of the class type

				if ( string.Equals( name, OperatorCondition_Name ) )
					this.lstConditions.SelectedItem = OperatorCondition_Name;
				else if ( string.Equals( name, RangeCondition_Name ) )
					this.lstConditions.SelectedItem = RangeCondition_Name;
				else if ( string.Equals( name, ContainedInListCondition_Name ) )
					this.lstConditions.SelectedItem = ContainedInListCondition_Name;
			}
			else
				this.lstConditions.SelectedItem = No_Condition_String;

			// Previos selected item
			//
			this.lastSelectedItem = this.lstConditions.SelectedItem as string;

			// If there's no initial value, the condition has not been modified at all
			//
			modified			= selectedCondition != null;

			// Set up form behavior
			//
			this.AcceptButton	= this.cmdOk;
			this.CancelButton	= this.cmdCancel;

			// setup events
			//
			this.lstConditions.SelectedIndexChanged		+= new EventHandler( OnSelectedIndexChanged );
			// Handlers are attached only after the initial selection is set, so that setup
			// selection does not run OnSelectedIndexChanged and replace the cloned condition.
			this.cmdOk.Click							+= new EventHandler( OnButtonClick );
			this.propGrid.PropertyValueChanged			+= new PropertyValueChangedEventHandler(OnPropertyGridPropertyValueChanged);
		}

		#endregion //InitializeUI

		#region OnButtonClick

		/// <summary>
		/// Cancel also clears the working condition, so SelectedCondition then returns null.
		/// </summary>
		private void OnButtonClick( object sender, EventArgs e )
		{
			if (sender == this.cmdCancel)
			{
				this.DialogResult		= DialogResult.Cancel;
				selectedCondition = null;
			}
			else
				this.DialogResult		= DialogResult.OK;

			Close();
		}

		#endregion //OnButtonClick

		#region OnSelectedIndexChanged

		private void OnSelectedIndexChanged( object sender, EventArgs e )
		{
			if (this.isInOnSelectedIndexChanged)
				return;

			try
			{
				this.isInOnSelectedIndexChanged = true;

				ListBox listBox					= sender as ListBox;
				string selectedItem				= listBox.SelectedItem as string;
				ICondition selectedValue        = null;

				// the actual condition will be created on the fly
				// when a new item is selected
				if ( this.modified && !string.IsNullOrEmpty( this.lastSelectedItem ) )
				{
					// The prompt appears only when the current entry has grid edits and a previous
					// entry exists; Button2 (No) is the default answer.
					string caption			= SR.GetString("LS_ConditionEditor_Title");
					string fmt				= this.lastSelectedItem;
					string text				= SR.GetString("LS_ConditionEditor_Prompt_Text", fmt);
					DialogResult result		= UltraMessageBoxManager.Show( text, caption, MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2 );

					if ( result != DialogResult.Yes )
					{
						// just reset the list index to the previous value
						listBox.SelectedItem	= this.lastSelectedItem;
						// Returning here leaves selectedCondition and lastSelectedItem unchanged;
						// the reselection above re-raises the event, which the guard ignores.
						return;
					}
				}

				this.lastSelectedItem = selectedItem;

				// For example, choosing "RangeCondition" creates RangeCondition(null, null, null);
				// the no-condition text or a null selection falls to default.
				switch ( selectedItem )
				{
					case OperatorCondition_Name:
						selectedValue		= new OperatorCondition( ConditionOperator.Equals, null );
						break;

					case ContainedInListCondition_Name:
						selectedValue		= new ContainedInListCondition();
						break;

					case RangeCondition_Name:
						selectedValue		= new RangeCondition( null, null, null );
						break;

					default:
						selectedValue		= null;		// no condition
						break;
				}

				selectedCondition			= selectedValue;
				// A fresh condition has no user edits yet, unlike the start-up case, where a
				// non-null initial value counts as modified.
				this.modified				= false;
				propGrid.SelectedObject		= selectedCondition;
				this.UpdateClassDescription();
			}
			finally
			{
				this.isInOnSelectedIndexChanged = false;
			}
		}
		#endregion //OnSelectedIndexChanged

		#region OnPropertyGridPropertyValueChanged

		private void OnPropertyGridPropertyValueChanged(object sender, PropertyValueChangedEventArgs e)
		{
			this.modified			= true;
		}

		#endregion //OnPropertyGridPropertyValueChanged

		#region Properties

		public ICondition SelectedCondition
		{
			// Null after Cancel or when the no-condition entry is chosen.
			get{ return this.selectedCondition; }
		}

		#endregion //Properties

	
		#region UpdateClassDescription

		private void UpdateClassDescription()
		{
			if ( selectedCondition != null )
			{
				string className = selectedCondition.GetType().Name;

				// construct the localized resource string that belongs to this class type
				//
				string resourceString = string.Format("LD_{0}_ClassDescription", className );
				// For an OperatorCondition this looks up "LD_OperatorCondition_ClassDescription".
				this.lblClassDescription.Text = SR.GetString( resourceString );
			}
			else
				this.lblClassDescription.Text = string.Empty;
		}

        #endregion //UpdateClassDescription
    }
}
