/*
 * Runs a modal registration dialog that collects a user's name, company, region, country, address,
 * phone and e-mail, then exposes the trimmed entries through read-only properties once it closes
 * with OK. After the form is shown, a worker thread fetches the region list through a communicator
 * object. It polls a done flag every 500 ms and fills the region combo box through Invoke-based
 * helpers. Picking a region fetches that region's countries on the UI thread, and picking a
 * country switches between a state combo, zip and masked phone layout and a free-text layout. The
 * completion callback, the closing handler and the polling loops share done, error and closed
 * flags under two lock objects, and every accepted close marks the form closed and aborts the
 * current communicator if there is one.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;

using HLUtilities;

namespace HLUserRegistration
{
	/// <summary>
	/// Callers read the properties after the dialog closes; until FormClosing accepts a valid
	/// submit, the string properties hold null and the numeric ones 0.
	/// </summary>
	public class FormRegistration : Form
	{
		/// <summary>
		/// Compared with the trimmed text of the masked phone box, so a mask with no digits typed
		/// is stored as an empty phone string.
		/// </summary>
		private const string PHONE_EMPTY = "(   )    -";

		#region Public properties

		public string NameUser
		{
			get { return sNameUser; }
		}

		public string Company
		{
			get { return sCompany; }
		}

		/// <summary>
		/// Set to -1 when no region is selected, but IsValid rejects that case before this is
		/// assigned.
		/// </summary>
		public int RegionID
		{
			get { return iRegionID; }
		}

		public int CountryID
		{
			get { return iCountryID; }
		}

		/// <summary>
		/// Holds the ShortName of the chosen state when the state combo box was enabled, otherwise
		/// an empty string; StateProvince is filled in the opposite case.
		/// </summary>
		public string StateUSA
		{
			get { return sStateUSA; }
		}

		public string StateProvince
		{
			get { return sStateProvince; }
		}

		/// <summary>
		/// Taken from the zip box when it is enabled, otherwise 0, with PostalCode holding the
		/// free-text code instead.
		/// </summary>
		public int Zip
		{
			get { return iZip; }
		}

		public string PostalCode
		{
			get { return sPostalCode; }
		}

		public string City
		{
			get { return sCity; }
		}

		public string StreetAddress1
		{
			get { return sAddress1; }
		}

		public string StreetAddress2
		{
			get { return sAddress2; }
		}

		/// <summary>
		/// Either the masked text with its literals or the free-text phone, depending on which of
		/// the two boxes was enabled at submit.
		/// </summary>
		public string Phone
		{
			get { return sPhone; }
		}

		public string EMail
		{
			get { return sEMail; }
		}

		#endregion

		#region Component Designer generated code
		/// <summary>
		/// Disposes the component container, which owns the error provider, before the base form
		/// releases its controls.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}
		/// <summary>
		/// Builds the layout with only name, company and region editable and the US-specific
		/// controls hidden. txtStateProvince/cmbStateUSA, txtPostalCode/txtZip and
		/// txtPhone/txtPhoneUSA share a location and tab index, so only one of each pair is shown
		/// at a time. btnSubmit has no DialogResult of its own; its Click handler sets the form's
		/// result. panelControls, added last, sits behind the inputs and carries the wait cursor.
		/// </summary>
		private void InitializeComponent()
		{
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormRegistration));
            this.cmbStateUSA = new System.Windows.Forms.ComboBox();
            this.txtEMail = new System.Windows.Forms.TextBox();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnSubmit = new System.Windows.Forms.Button();
            this.lblEMail = new System.Windows.Forms.Label();
            this.txtPhoneUSA = new System.Windows.Forms.MaskedTextBox();
            this.lblPhone = new System.Windows.Forms.Label();
            this.txtZip = new System.Windows.Forms.MaskedTextBox();
            this.lblZipPostalCode = new System.Windows.Forms.Label();
            this.lblStateProvince = new System.Windows.Forms.Label();
            this.txtCity = new System.Windows.Forms.TextBox();
            this.lblCity = new System.Windows.Forms.Label();
            this.txtAddress2 = new System.Windows.Forms.TextBox();
            this.lblAddress2Opt = new System.Windows.Forms.Label();
            this.lblAddress2 = new System.Windows.Forms.Label();
            this.txtAddress1 = new System.Windows.Forms.TextBox();
            this.lblAddress1 = new System.Windows.Forms.Label();
            this.txtCompany = new System.Windows.Forms.TextBox();
            this.lblCompany = new System.Windows.Forms.Label();
            this.lblName = new System.Windows.Forms.Label();
            this.txtName = new System.Windows.Forms.TextBox();
            this.lblRegistrationRules1 = new System.Windows.Forms.Label();
            this.errorProvider = new System.Windows.Forms.ErrorProvider(this.components);
            this.lblCountry = new System.Windows.Forms.Label();
            this.cmbCountry = new System.Windows.Forms.ComboBox();
            this.lblRegion = new System.Windows.Forms.Label();
            this.cmbRegion = new System.Windows.Forms.ComboBox();
            this.txtStateProvince = new System.Windows.Forms.TextBox();
            this.txtPostalCode = new System.Windows.Forms.TextBox();
            this.txtPhone = new System.Windows.Forms.TextBox();
            this.panelControls = new System.Windows.Forms.Panel();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).BeginInit();
            this.SuspendLayout();
            // 
            // cmbStateUSA
            // 
            this.cmbStateUSA.CausesValidation = false;
            this.cmbStateUSA.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbStateUSA.Enabled = false;
            this.cmbStateUSA.FormattingEnabled = true;
            this.cmbStateUSA.Location = new System.Drawing.Point(110, 166);
            this.cmbStateUSA.Name = "cmbStateUSA";
            this.cmbStateUSA.Size = new System.Drawing.Size(280, 21);
            this.cmbStateUSA.TabIndex = 5;
            this.cmbStateUSA.Visible = false;
            // 
            // txtEMail
            // 
            this.txtEMail.CausesValidation = false;
            this.txtEMail.Enabled = false;
            this.txtEMail.Location = new System.Drawing.Point(110, 348);
            this.txtEMail.Name = "txtEMail";
            this.txtEMail.Size = new System.Drawing.Size(280, 20);
            this.txtEMail.TabIndex = 11;
            // 
            // btnCancel
            // 
            this.btnCancel.CausesValidation = false;
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(260, 402);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(130, 40);
            this.btnCancel.TabIndex = 13;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            // 
            // btnSubmit
            // 
            this.btnSubmit.CausesValidation = false;
            this.btnSubmit.Location = new System.Drawing.Point(110, 402);
            this.btnSubmit.Name = "btnSubmit";
            this.btnSubmit.Size = new System.Drawing.Size(130, 40);
            this.btnSubmit.TabIndex = 12;
            this.btnSubmit.Text = "Submit";
            this.btnSubmit.UseVisualStyleBackColor = true;
            this.btnSubmit.Click += new System.EventHandler(this.btnSubmit_Click);
            // 
            // lblEMail
            // 
            this.lblEMail.AutoSize = true;
            this.lblEMail.Location = new System.Drawing.Point(12, 351);
            this.lblEMail.Name = "lblEMail";
            this.lblEMail.Size = new System.Drawing.Size(38, 13);
            this.lblEMail.TabIndex = 48;
            this.lblEMail.Text = "E-mail:";
            // 
            // txtPhoneUSA
            // 
            this.txtPhoneUSA.CausesValidation = false;
            this.txtPhoneUSA.Enabled = false;
            this.txtPhoneUSA.Location = new System.Drawing.Point(110, 322);
            this.txtPhoneUSA.Mask = "(999) 000-0000";
            this.txtPhoneUSA.Name = "txtPhoneUSA";
            this.txtPhoneUSA.Size = new System.Drawing.Size(280, 20);
            this.txtPhoneUSA.TabIndex = 10;
            this.txtPhoneUSA.Visible = false;
            // 
            // lblPhone
            // 
            this.lblPhone.AutoSize = true;
            this.lblPhone.Location = new System.Drawing.Point(12, 325);
            this.lblPhone.Name = "lblPhone";
            this.lblPhone.Size = new System.Drawing.Size(41, 13);
            this.lblPhone.TabIndex = 47;
            this.lblPhone.Text = "Phone:";
            // 
            // txtZip
            // 
            this.txtZip.CausesValidation = false;
            this.txtZip.Enabled = false;
            this.txtZip.Location = new System.Drawing.Point(110, 203);
            this.txtZip.Mask = "00000";
            this.txtZip.Name = "txtZip";
            this.txtZip.Size = new System.Drawing.Size(280, 20);
            this.txtZip.TabIndex = 6;
            this.txtZip.ValidatingType = typeof(int);
            this.txtZip.Visible = false;
            // 
            // lblZipPostalCode
            // 
            this.lblZipPostalCode.AutoSize = true;
            this.lblZipPostalCode.Location = new System.Drawing.Point(12, 206);
            this.lblZipPostalCode.Name = "lblZipPostalCode";
            this.lblZipPostalCode.Size = new System.Drawing.Size(67, 13);
            this.lblZipPostalCode.TabIndex = 46;
            this.lblZipPostalCode.Text = "Postal Code:";
            // 
            // lblStateProvince
            // 
            this.lblStateProvince.AutoEllipsis = true;
            this.lblStateProvince.AutoSize = true;
            this.lblStateProvince.Location = new System.Drawing.Point(12, 169);
            this.lblStateProvince.Name = "lblStateProvince";
            this.lblStateProvince.Size = new System.Drawing.Size(82, 13);
            this.lblStateProvince.TabIndex = 45;
            this.lblStateProvince.Text = "State/Province:";
            // 
            // txtCity
            // 
            this.txtCity.CausesValidation = false;
            this.txtCity.Enabled = false;
            this.txtCity.Location = new System.Drawing.Point(110, 229);
            this.txtCity.Name = "txtCity";
            this.txtCity.Size = new System.Drawing.Size(280, 20);
            this.txtCity.TabIndex = 7;
            // 
            // lblCity
            // 
            this.lblCity.AutoSize = true;
            this.lblCity.Location = new System.Drawing.Point(12, 232);
            this.lblCity.Name = "lblCity";
            this.lblCity.Size = new System.Drawing.Size(27, 13);
            this.lblCity.TabIndex = 43;
            this.lblCity.Text = "City:";
            // 
            // txtAddress2
            // 
            this.txtAddress2.CausesValidation = false;
            this.txtAddress2.Enabled = false;
            this.txtAddress2.Location = new System.Drawing.Point(110, 281);
            this.txtAddress2.Name = "txtAddress2";
            this.txtAddress2.Size = new System.Drawing.Size(280, 20);
            this.txtAddress2.TabIndex = 9;
            // 
            // lblAddress2Opt
            // 
            this.lblAddress2Opt.AutoSize = true;
            this.lblAddress2Opt.Location = new System.Drawing.Point(12, 297);
            this.lblAddress2Opt.Name = "lblAddress2Opt";
            this.lblAddress2Opt.Size = new System.Drawing.Size(50, 13);
            this.lblAddress2Opt.TabIndex = 41;
            this.lblAddress2Opt.Text = "(optional)";
            // 
            // lblAddress2
            // 
            this.lblAddress2.AutoSize = true;
            this.lblAddress2.Location = new System.Drawing.Point(12, 284);
            this.lblAddress2.Name = "lblAddress2";
            this.lblAddress2.Size = new System.Drawing.Size(88, 13);
            this.lblAddress2.TabIndex = 39;
            this.lblAddress2.Text = "Street Address 2:";
            // 
            // txtAddress1
            // 
            this.txtAddress1.CausesValidation = false;
            this.txtAddress1.Enabled = false;
            this.txtAddress1.Location = new System.Drawing.Point(110, 255);
            this.txtAddress1.Name = "txtAddress1";
            this.txtAddress1.Size = new System.Drawing.Size(280, 20);
            this.txtAddress1.TabIndex = 8;
            // 
            // lblAddress1
            // 
            this.lblAddress1.AutoSize = true;
            this.lblAddress1.Location = new System.Drawing.Point(12, 258);
            this.lblAddress1.Name = "lblAddress1";
            this.lblAddress1.Size = new System.Drawing.Size(88, 13);
            this.lblAddress1.TabIndex = 36;
            this.lblAddress1.Text = "Street Address 1:";
            // 
            // txtCompany
            // 
            this.txtCompany.CausesValidation = false;
            this.txtCompany.Location = new System.Drawing.Point(110, 76);
            this.txtCompany.Name = "txtCompany";
            this.txtCompany.Size = new System.Drawing.Size(280, 20);
            this.txtCompany.TabIndex = 2;
            // 
            // lblCompany
            // 
            this.lblCompany.AutoSize = true;
            this.lblCompany.Location = new System.Drawing.Point(12, 79);
            this.lblCompany.Name = "lblCompany";
            this.lblCompany.Size = new System.Drawing.Size(54, 13);
            this.lblCompany.TabIndex = 33;
            this.lblCompany.Text = "Company:";
            // 
            // lblName
            // 
            this.lblName.AutoSize = true;
            this.lblName.Location = new System.Drawing.Point(12, 53);
            this.lblName.Name = "lblName";
            this.lblName.Size = new System.Drawing.Size(38, 13);
            this.lblName.TabIndex = 30;
            this.lblName.Text = "Name:";
            // 
            // txtName
            // 
            this.txtName.CausesValidation = false;
            this.txtName.Location = new System.Drawing.Point(110, 50);
            this.txtName.Name = "txtName";
            this.txtName.Size = new System.Drawing.Size(280, 20);
            this.txtName.TabIndex = 1;
            // 
            // lblRegistrationRules1
            // 
            this.lblRegistrationRules1.AutoEllipsis = true;
            this.lblRegistrationRules1.AutoSize = true;
            this.lblRegistrationRules1.CausesValidation = false;
            this.lblRegistrationRules1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblRegistrationRules1.Location = new System.Drawing.Point(138, 9);
            this.lblRegistrationRules1.Name = "lblRegistrationRules1";
            this.lblRegistrationRules1.Size = new System.Drawing.Size(219, 16);
            this.lblRegistrationRules1.TabIndex = 27;
            this.lblRegistrationRules1.Text = "Please fill the form and click Submit.";
            // 
            // errorProvider
            // 
            this.errorProvider.BlinkStyle = System.Windows.Forms.ErrorBlinkStyle.NeverBlink;
            this.errorProvider.ContainerControl = this;
            // 
            // lblCountry
            // 
            this.lblCountry.AutoSize = true;
            this.lblCountry.Location = new System.Drawing.Point(12, 142);
            this.lblCountry.Name = "lblCountry";
            this.lblCountry.Size = new System.Drawing.Size(46, 13);
            this.lblCountry.TabIndex = 0;
            this.lblCountry.Text = "Country:";
            // 
            // cmbCountry
            // 
            this.cmbCountry.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbCountry.Enabled = false;
            this.cmbCountry.FormattingEnabled = true;
            this.cmbCountry.Location = new System.Drawing.Point(110, 139);
            this.cmbCountry.Name = "cmbCountry";
            this.cmbCountry.Size = new System.Drawing.Size(280, 21);
            this.cmbCountry.TabIndex = 4;
            this.cmbCountry.SelectedIndexChanged += new System.EventHandler(this.cmbCountry_SelectedIndexChanged);
            // 
            // lblRegion
            // 
            this.lblRegion.AutoSize = true;
            this.lblRegion.Location = new System.Drawing.Point(12, 115);
            this.lblRegion.Name = "lblRegion";
            this.lblRegion.Size = new System.Drawing.Size(44, 13);
            this.lblRegion.TabIndex = 52;
            this.lblRegion.Text = "Region:";
            // 
            // cmbRegion
            // 
            this.cmbRegion.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbRegion.FormattingEnabled = true;
            this.cmbRegion.Location = new System.Drawing.Point(110, 112);
            this.cmbRegion.Name = "cmbRegion";
            this.cmbRegion.Size = new System.Drawing.Size(280, 21);
            this.cmbRegion.TabIndex = 3;
            this.cmbRegion.SelectedIndexChanged += new System.EventHandler(this.cmbRegion_SelectedIndexChanged);
            // 
            // txtStateProvince
            // 
            this.txtStateProvince.CausesValidation = false;
            this.txtStateProvince.Enabled = false;
            this.txtStateProvince.Location = new System.Drawing.Point(110, 166);
            this.txtStateProvince.Name = "txtStateProvince";
            this.txtStateProvince.Size = new System.Drawing.Size(280, 20);
            this.txtStateProvince.TabIndex = 5;
            // 
            // txtPostalCode
            // 
            this.txtPostalCode.CausesValidation = false;
            this.txtPostalCode.Enabled = false;
            this.txtPostalCode.Location = new System.Drawing.Point(110, 203);
            this.txtPostalCode.Name = "txtPostalCode";
            this.txtPostalCode.Size = new System.Drawing.Size(280, 20);
            this.txtPostalCode.TabIndex = 6;
            // 
            // txtPhone
            // 
            this.txtPhone.CausesValidation = false;
            this.txtPhone.Enabled = false;
            this.txtPhone.Location = new System.Drawing.Point(110, 322);
            this.txtPhone.Name = "txtPhone";
            this.txtPhone.Size = new System.Drawing.Size(280, 20);
            this.txtPhone.TabIndex = 10;
            // 
            // panelControls
            // 
            this.panelControls.BackColor = System.Drawing.Color.Transparent;
            this.panelControls.ForeColor = System.Drawing.Color.Transparent;
            this.panelControls.Location = new System.Drawing.Point(0, 29);
            this.panelControls.Name = "panelControls";
            this.panelControls.Size = new System.Drawing.Size(494, 438);
            this.panelControls.TabIndex = 53;
            // 
            // FormRegistration
            // 
            this.AcceptButton = this.btnSubmit;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Control;
            this.CancelButton = this.btnCancel;
            this.CausesValidation = false;
            this.ClientSize = new System.Drawing.Size(494, 479);
            this.Controls.Add(this.txtPhone);
            this.Controls.Add(this.txtPostalCode);
            this.Controls.Add(this.txtStateProvince);
            this.Controls.Add(this.cmbRegion);
            this.Controls.Add(this.lblRegion);
            this.Controls.Add(this.cmbCountry);
            this.Controls.Add(this.lblCountry);
            this.Controls.Add(this.cmbStateUSA);
            this.Controls.Add(this.txtEMail);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnSubmit);
            this.Controls.Add(this.lblEMail);
            this.Controls.Add(this.txtPhoneUSA);
            this.Controls.Add(this.lblPhone);
            this.Controls.Add(this.txtZip);
            this.Controls.Add(this.lblZipPostalCode);
            this.Controls.Add(this.lblStateProvince);
            this.Controls.Add(this.txtCity);
            this.Controls.Add(this.lblCity);
            this.Controls.Add(this.txtAddress2);
            this.Controls.Add(this.lblAddress2Opt);
            this.Controls.Add(this.lblAddress2);
            this.Controls.Add(this.txtAddress1);
            this.Controls.Add(this.lblAddress1);
            this.Controls.Add(this.txtCompany);
            this.Controls.Add(this.lblCompany);
            this.Controls.Add(this.lblName);
            this.Controls.Add(this.txtName);
            this.Controls.Add(this.lblRegistrationRules1);
            this.Controls.Add(this.panelControls);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormRegistration";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Registration";
            this.Load += new System.EventHandler(this.FormRegistration_Load);
            this.Shown += new System.EventHandler(this.FormRegistration_Shown);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FormRegistration_FormClosing);
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

		}
		#endregion
		
		#region Private structure and arrays
		/// <summary>
		/// Row type for the state combo box; its values are public properties because DisplayMember
		/// and ValueMember bind to property names, not fields.
		/// </summary>
		private struct State
		{
			private string _shortName;
			private string _longName;

			/// <summary>
			/// Takes the long name first and the short code second.
			/// </summary>
			public State(string longName, string shortName)
			{
				_shortName = shortName;
				_longName = longName;
			}

			public string ShortName
			{
				get { return _shortName; }
			}

			public string LongName
			{
				get { return _longName; }
			}
		};

		/// <summary>
		/// Bound to cmbStateUSA on Load; LongName is what the user sees and ShortName is what
		/// FormClosing stores in StateUSA.
		/// </summary>
		private State[] States = new State[] 
		{ 
			new State("ALABAMA", "AL"),
			new State("ALASKA", "AK"),
			new State("AMERICAN SAMOA", "AS"),
			new State("ARIZONA", "AZ"), 
			new State("ARKANSAS", "AR"), 
			new State("CALIFORNIA", "CA"), 
			new State("COLORADO", "CO"), 
			new State("CONNECTICUT", "CT"), 
			new State("DELAWARE", "DE"), 
			new State("DISTRICT OF COLUMBIA", "DC"), 
			new State("FLORIDA", "FL"), 
			new State("GEORGIA", "GA"), 
			new State("GUAM", "GU"), 
			new State("HAWAII", "HI"), 
			new State("IDAHO", "ID"), 
			new State("ILLINOIS", "IL"), 
			new State("INDIANA", "IN"), 
			new State("IOWA", "IA"), 
			new State("KANSAS", "KS"), 
			new State("KENTUCKY", "KY"), 
			new State("LOUISIANA", "LA"), 
			new State("MAINE", "ME"), 
			new State("MARSHALL ISLANDS", "MH"), 
			new State("MARYLAND", "MD"), 
			new State("MASSACHUSETTS", "MA"), 
			new State("MICHIGAN", "MI"), 
			new State("MINNESOTA", "MN"), 
			new State("MISSISSIPPI", "MS"), 
			new State("MISSOURI", "MO"), 
			new State("MONTANA", "MT"), 
			new State("NEBRASKA", "NE"), 
			new State("NEVADA", "NV"), 
			new State("NEW HAMPSHIRE", "NH"), 
			new State("NEW JERSEY", "NJ"), 
			new State("NEW MEXICO", "NM"), 
			new State("NEW YORK", "NY"), 
			new State("NORTH CAROLINA", "NC"), 
			new State("NORTH DAKOTA", "ND"), 
			new State("NORTHERN MARIANA ISLANDS", "MP"), 
			new State("OHIO", "OH"), 
			new State("OKLAHOMA", "OK"), 
			new State("OREGON", "OR"), 
			new State("PALAU", "PW"), 
			new State("PENNSYLVANIA", "PA"), 
			new State("PUERTO RICO", "PR"), 
			new State("RHODE ISLAND", "RI"), 
			new State("SOUTH CAROLINA", "SC"), 
			new State("SOUTH DAKOTA", "SD"), 
			new State("TENNESSEE", "TN"), 
			new State("TEXAS", "TX"), 
			new State("UTAH", "UT"), 
			new State("VERMONT", "VT"), 
			new State("VIRGIN ISLANDS", "VI"), 
			new State("VIRGINIA", "VA"), 
			new State("WASHINGTON", "WA"), 
			new State("WEST VIRGINIA", "WV"), 
			new State("WISCONSIN", "WI"), 
			new State("WYOMING", "WY")
		};
		#endregion

		#region Private variables
		private System.ComponentModel.IContainer components = null;
		private ComboBox cmbStateUSA;
		private TextBox txtEMail;
		private Button btnCancel;
		private Button btnSubmit;
		private Label lblEMail;
		private MaskedTextBox txtPhoneUSA;
		private Label lblPhone;
		private MaskedTextBox txtZip;
		private Label lblZipPostalCode;
		private Label lblStateProvince;
		private TextBox txtCity;
		private Label lblCity;
		private TextBox txtAddress2;
		private Label lblAddress2Opt;
		private Label lblAddress2;
		private TextBox txtAddress1;
		private Label lblAddress1;
		private TextBox txtCompany;
		private Label lblCompany;
		private Label lblName;
		private TextBox txtName;
		private Label lblRegistrationRules1;
		private ErrorProvider errorProvider;
		private ComboBox cmbCountry;
		private Label lblCountry;
		private Label lblRegion;
		private ComboBox cmbRegion;
		private TextBox txtStateProvince;
		private TextBox txtPostalCode;
		private TextBox txtPhone;
		private Panel panelControls;

		/// <summary>
		/// Set only by the Submit button and cleared again when validation fails, so FormClosing
		/// can tell a submit from any other close.
		/// </summary>
		private bool bSubmit = false;

		/// <summary>
		/// Passed on to each communicator and used by OutputTrace and OutputError; either may be
		/// null, which silences that output.
		/// </summary>
		private CallbackTraceOutput outputTrace;
		private CallbackTraceOutput outputError;

		/// <summary>
		/// Taken around the flag resets, the polling checks and the abort in FormClosing.
		/// </summary>
		private object lockCommunicator = new object();
		/// <summary>
		/// The request currently running, which FormClosing aborts if the form closes while it is
		/// pending.
		/// </summary>
		private Communicator communicatorCurrent = null;
		/// <summary>
		/// Set by ThreadCommunicatorDone or by FormClosing; both polling loops wait until it is
		/// true.
		/// </summary>
		private bool bCommunicatorDone = false;
		/// <summary>
		/// True when the finished communicator reported a non-empty LastError.
		/// </summary>
		private bool bCommunicatorError = false;

		private object lockClosed = new object();
		/// <summary>
		/// Once set under lockClosed, ThreadMessageBoxShow shows nothing and the worker no longer
		/// requests an Abort close.
		/// </summary>
		private bool bClosed = false;

		/// <summary>
		/// Last indexes handled by the SelectedIndexChanged handlers, used to ignore events that
		/// leave the index unchanged; both start at 0.
		/// </summary>
		private int currentRegionIdx;
		private int currentCountryIdx;

		/// <summary>
		/// Remember which inputs the current country allows, so ControlsEnabled and
		/// ThreadControlsEnabled re-enable only those when bNew is true and keep the others off.
		/// </summary>
		private bool bCountryEnabled = false;
		private bool bStateProvinceEnabled = false;
		private bool bStateUSAEnabled = false;
		private bool bPostalCodeEnabled = false;
		private bool bZipEnabled = false;
		private bool bCityEnabled = false;
		private bool bAddress1Enabled = false;
		private bool bAddress2Enabled = false;
		private bool bPhoneEnabled = false;
		private bool bPhoneUSAEnabled = false;
		private bool bEMailEnabled = false;

		/// <summary>
		/// Snapshot of the entries taken in FormClosing after a valid submit; the public properties
		/// return these.
		/// </summary>
		private string sNameUser;
		private string sCompany;
		private int iRegionID;
		private int iCountryID;
		private string sStateUSA;
		private string sStateProvince;
		private int iZip = 0;
		private string sPostalCode;
		private string sCity;
		private string sAddress1;
		private string sAddress2;
		private string sPhone;
		private string sEMail;
		#endregion

		/// <summary>
		/// Stores the trace and error callbacks, which may be null, then builds the controls.
		/// </summary>
		public FormRegistration(CallbackTraceOutput outputTrace, CallbackTraceOutput outputError)
		{
			this.outputTrace = outputTrace;
			this.outputError = outputError;
			InitializeComponent();
		}

		#region Events

		/// <summary>
		/// Load: fill in the combo boxes
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void FormRegistration_Load(object sender, EventArgs e)
		{
			// Binding the array selects its first item, so SelectedIndex is set to -1 afterwards
			// to leave no state chosen.
			cmbStateUSA.DataSource = States;
			cmbStateUSA.DisplayMember = "LongName";
			cmbStateUSA.ValueMember = "ShortName";
			cmbStateUSA.SelectedIndex = -1;

			#region Set contols and wait cursor enabled mode to reset

			// Disable all controls while fetching the lists
			ThreadControlsEnabled(false);
			// The wait cursor goes on panelControls only; the worker thread clears it after the
			// region list arrives.
			ThreadControlsUseWaitCursor(true);

			#endregion
		}

		private void FormRegistration_Shown(object sender, EventArgs e)
		{
			// Completition of the form load is in another thread as the function will
			// use network communication to the server and will take a while to
			// complete, during which time the UI thread should not be blocked. Do not 
			// allow user input to the registration dialog until the form load is completed
			Thread threadPopulateRegions = new Thread(PopulateRegions);
			// A new Thread is a foreground thread by default, so the process stays alive while it
			// is still polling.
			threadPopulateRegions.Start();
		}

		private void btnSubmit_Click(object sender, EventArgs e)
		{
			// This flag tells FormClosing to validate instead of asking to cancel; it is set
			// before the form's DialogResult starts the close.
			bSubmit = true;
			// On a modal form, setting DialogResult to anything but None starts the close, which
			// raises FormClosing.
			this.DialogResult = DialogResult.OK;
		}

		/// <summary>
		/// This event occurs when a form is in the process of closing
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void FormRegistration_FormClosing(object sender, FormClosingEventArgs e)
		{
			// On the submit path, a valid form has its trimmed entries copied into the property
			// fields. An invalid one clears bSubmit and stops the close, so a later Cancel or
			// close box click is treated as a cancel.
			if (bSubmit == true)
			{
				if (IsValid())
				{
					sNameUser = txtName.Text.Trim();
					sCompany = txtCompany.Text.Trim();
					// IsValid returns false when either selection is missing, so on this path both
					// casts see a selected item.
					iRegionID = (cmbRegion.SelectedItem == null) ? (-1) : ((RegionDef)cmbRegion.SelectedItem).ID;
					iCountryID = (cmbCountry.SelectedItem == null) ? (-1) : ((CountryDef)cmbCountry.SelectedItem).ID;
					// The Enabled state set by the country handler decides which control of each
					// pair supplies the value; the other output is set to an empty string.
					if (cmbStateUSA.Enabled)
					{
						sStateUSA = (cmbStateUSA.SelectedItem == null) ? ("") : ((State)cmbStateUSA.SelectedItem).ShortName;
						sStateProvince = "";
					}
					else
					{
						sStateUSA = "";
						sStateProvince = txtStateProvince.Text.Trim();
					}
					if (txtZip.Enabled)
					{
						// Parsed as an int, so leading zeros are not kept: "02134" becomes 2134;
						// text that does not parse gives 0.
						if (!int.TryParse(txtZip.Text, out iZip))
							iZip = 0;
						sPostalCode = "";
					}
					else
					{
						iZip = 0;
						sPostalCode = txtPostalCode.Text.Trim();
					}
					sCity = txtCity.Text.Trim();
					sAddress1 = txtAddress1.Text.Trim();
					sAddress2 = txtAddress2.Text.Trim();
					if (txtPhoneUSA.Enabled)
					{
						// The masked text keeps its literals, so an untouched mask equals
						// PHONE_EMPTY after trimming and is stored as an empty string.
						sPhone = (String.Compare(FormRegistration.PHONE_EMPTY, txtPhoneUSA.Text.Trim())) != 0 ? (txtPhoneUSA.Text.Trim()) : ("");
					}
					else
					{
						sPhone = txtPhone.Text.Trim();
					}
					sEMail = txtEMail.Text.Trim();

					e.Cancel = false;
				}
				else
				{
					bSubmit = false;
					e.Cancel = true;
				}
			}
			else
			{
				// Abort is set only by the worker thread after a load error, and that close skips
				// the confirmation.
				if (this.DialogResult != System.Windows.Forms.DialogResult.Abort)
				{
					// Answering No cancels the close and keeps the dialog open. If the form is
					// already closed, ThreadMessageBoxShow returns Abort, which is not No, so the
					// close proceeds.
					e.Cancel = (DialogResult.No == ThreadMessageBoxShow(this, "If you cancel the registration now, you will have to pass it later to use g!ConnectPro.\n\nCancel the registration?", "WARNING", MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation));
					if (e.Cancel == false)
					{
						OutputTrace("Registration cancelled!");
					}
				}
			}

			if (e.Cancel == false)
			{
				// For any close that goes through, the form is marked closed first so the worker
				// stops raising boxes. Then the done flag is set and the communicator aborted, so
				// both polling loops exit.
				lock (lockClosed)
				{
					bClosed = true;
				}
				
				// Abort any ongoing communication
				lock (lockCommunicator)
				{
					bCommunicatorDone = true;
					if (communicatorCurrent != null)
					{
						communicatorCurrent.Abort();
					}

				}
			}
		}
		#endregion
		
		#region Validation

		/// <summary>
		/// Returns supplied information is valid
		/// </summary>
		/// <returns></returns>
		private bool IsValid()
		{
			// Each check sets its own error icon and keeps going, so several problems show at
			// once. A missing region or country instead returns at once, and the checks after it
			// are skipped.
			bool bValid = true;

			// Clears icons left from a previous failed submit.
			this.errorProvider.Clear();

			// Name
			if (txtName.Text.Trim().Length < 2)
			{
				// Lengths are measured on trimmed text: a name typed as "A " trims to 1 character
				// and fails the 2-character minimum.
				errorProvider.SetError(txtName, "Required field. Please enter valid name.");
				bValid = false;
			}

			// Company
			if (txtCompany.Text.Trim().Length < 2)
			{
				errorProvider.SetError(txtCompany, "Required field. Please enter valid company name.");
				bValid = false;
			}

			// Region
			if (cmbRegion.SelectedItem == null)
			{
				errorProvider.SetError(cmbRegion, "Required field. Please select region.");
				bValid = false;
				return false;
			}

			// Country
			if (cmbCountry.SelectedItem == null)
			{
				errorProvider.SetError(cmbCountry, "Required field. Please select country.");
				bValid = false;
				return false;
			}

			// State US/Other Province
			if (cmbStateUSA.Enabled && cmbStateUSA.SelectedItem == null)
			{
				errorProvider.SetError(cmbStateUSA, "Required field. Please select state.");
				bValid = false;
			}

			// Zip/Postal code
			if (txtZip.Enabled)
			{
				// The zip mask has five digit places, so anything under 5 characters after
				// trimming is rejected.
				if (txtZip.Text.Trim().Length < 5)
				{
					errorProvider.SetError(txtZip, "Required field. Please enter valid Zip code.");
					bValid = false;
				}
			}
			else
			{
				if (txtPostalCode.Text.Trim().Length < 2)
				{
					errorProvider.SetError(txtPostalCode, "Required field. Please enter valid postal code.");
					bValid = false;
				}
			}

			// City
			if (txtCity.Text.Trim().Length < 2)
			{
				errorProvider.SetError(txtCity, "Required field. Please enter valid city.");
				bValid = false;
			}

			// Address (1)
			if (txtAddress1.Text.Trim().Length < 2)
			{
				errorProvider.SetError(txtAddress1, "Required field. Please enter valid address.");
				bValid = false;
			}

			// Phone
			if (txtPhoneUSA.Enabled)
			{
				// The mask "(999) 000-0000" is 14 characters long, so the trimmed text must reach
				// the mask's full length to pass.
				if (txtPhoneUSA.Text.Trim().Length < 14)
				{
					errorProvider.SetError(txtPhoneUSA, "Required field. Please enter valid phone number.");
					bValid = false;
				}
			}
			else
			{
				if (txtPhone.Text.Trim().Length < 4)
				{
					errorProvider.SetError(txtPhone, "Required field. Please enter valid phone number.");
					bValid = false;
				}
			}

			// E-mail
			if (txtEMail.Text.Trim().Length < 6)
			{
				// Only length is checked: any trimmed text of 6 or more characters passes.
				errorProvider.SetError(txtEMail, "Required field. Please enter valid e-mail address.");
				bValid = false;
			}

			return bValid;
		}
		#endregion

		#region Private methods
		
		/// <summary>
		/// Fill in the region list
		/// </summary>
		private void PopulateRegions()
		{
			// Runs on the worker thread started in Shown. It resets the flags, creates the region
			// communicator with ThreadCommunicatorDone as its callback, then polls until done;
			// every UI change afterwards goes through an Invoke helper. Any failure, including a
			// close during the wait, is reported and ends in an Abort close unless the form is
			// already closed.
			try
			{
				lock (lockCommunicator)
				{
					// Reset before the communicator is created, so its completion callback is not
					// overwritten by these writes.
					bCommunicatorDone = false;
					bCommunicatorError = false;
				}
				
				CommunicatorBrasatec_GetRegionList communicator = new CommunicatorBrasatec_GetRegionList(outputTrace, outputError, ThreadCommunicatorDone);
				// Stored so FormClosing can abort this request.
				communicatorCurrent = communicator;
				while (true)
				{
					lock (lockCommunicator)
					{
						if (bCommunicatorDone)
							break;
					}
					// Sleeping outside the lock lets the callback and FormClosing take it between
					// checks.
					System.Threading.Thread.Sleep(500);
				}

				// A close during the wait sets bClosed; throwing here skips the UI updates on a
				// closing form and goes straight to the failure path.
				if (bClosed)
				{
					throw new Exception("Registration aborted.");
				}

				if (!bCommunicatorError)
				{
					// Data source, member names and index are set in that order, so the final -1
					// clears the selection that binding makes.
					ThreadSetComboboxDataSource(cmbRegion, communicator.Regions);
					ThreadSetComboboxDisplayMember(cmbRegion, "Name");
					ThreadSetComboboxValueMember( cmbRegion, "ID");
					ThreadSetComboboxSelectedIndex(cmbRegion, -1);
					OutputTrace("Succeeded: Region list received.");
				}
				else
				{
					throw new Exception(communicator.LastError);
				}

				// Enable the controls
				ThreadControlsUseWaitCursor(false);
				// Only inputs without a flag, or whose flag is set, come back on; at this point no
				// country has been chosen, so the country and address inputs stay off.
				ThreadControlsEnabled(true);
			}
			catch (Exception e)
			{
				OutputError(e.Message);
				ThreadMessageBoxShow(this, e.Message, "ERROR", MessageBoxButtons.OK, MessageBoxIcon.Error);
				// Setting DialogResult closes the modal dialog, and FormClosing treats Abort as a
				// close without confirmation. It is set on the UI thread, unless the form is closed.
				lock (lockClosed)
				{
					if (!bClosed)
						this.BeginInvoke(new MethodInvoker(delegate { this.DialogResult = DialogResult.Abort; }));
				}
			}
		}

		/// <summary>
		/// Fill in the country list
		/// </summary>
		private bool PopulateCountries(int iRegID)
		{
			// Runs on the UI thread from the region handler, so it touches controls directly. It
			// disables the form and polls every 500 ms while Application.DoEvents keeps the window
			// responsive. Returns true once the country combo is bound, or false after any
			// failure, with the combo emptied.
			CommunicatorBrasatec_GetCountryList communicator;
			try
			{
				lock (lockCommunicator)
				{
					bCommunicatorDone = false;
					bCommunicatorError = false;
				}
	            
				// The region name is read from the current selection only for the trace; iRegID is
				// what the request uses.
				OutputTrace(string.Format("Getting {0} country list from server...", ((RegionDef)cmbRegion.SelectedItem).Name));
 				communicator = new CommunicatorBrasatec_GetCountryList(iRegID, outputTrace, outputError, ThreadCommunicatorDone);
				communicatorCurrent = communicator;
				// The form keeps handling its messages while the list is awaited, so it can still
				// be closed; its controls stay disabled meanwhile, as while the regions load.
				ControlsEnabled(false);
				while (true)
				{
					lock (lockCommunicator)
					{
						if (bCommunicatorDone)
							break;
					}
					Application.DoEvents();
					System.Threading.Thread.Sleep(500);
				}
				// Re-enabled before the closed check; inputs whose enabled flag is false stay off.
				ControlsEnabled(true);
				
				// FormClosing may have run inside DoEvents; the throw leads to the failure path,
				// where the message box is skipped because the form is closed.
				if (bClosed)
				{
					throw new Exception("Registration aborted.");
				}

				if (!bCommunicatorError)
				{
					cmbCountry.DataSource = communicator.Countries;
					cmbCountry.DisplayMember = "Name";
					cmbCountry.ValueMember = "ID";
					// Binding selects the first country, so -1 afterwards leaves no country
					// chosen.
					cmbCountry.SelectedIndex = -1;
					OutputTrace("Succeeded: Country list received.");
				}
				else
				{
					throw new Exception(communicator.LastError);
				}
	        }
	        catch (Exception e)
	        {
				OutputError(e.Message);
				ThreadMessageBoxShow(this, e.Message, "ERROR", MessageBoxButtons.OK, MessageBoxIcon.Error);
				// The previous region's countries must not stay selectable.
				cmbCountry.SelectedIndex = -1;
				cmbCountry.DataSource = null;
				return false;
    		}
			return true;
		}

		/// <summary>
		/// Receive a notification from the communicator that the communication is complete.
		/// </summary>
		/// <param name="communicator"></param>
		private void ThreadCommunicatorDone(Communicator communicator)
		{
			// The error flag is written before the done flag that the polling loops wait for; an
			// empty LastError counts as success.
			bCommunicatorError = (communicator.LastError.Length > 0);
			bCommunicatorDone = true;
		}
		#endregion

		#region Onchange events

		/// <summary>
		/// When the user selects a region, if the selection is different from the previous one
		/// fill in the country list accordingly.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void cmbRegion_SelectedIndexChanged(object sender, EventArgs e)
		{
			// Ignores events that leave the index where it was. Picking a region fetches its
			// countries and enables the country box only if the fetch succeeds. currentRegionIdx
			// is updated either way, so picking the same region again does not retry.
			if (cmbRegion.SelectedIndex != currentRegionIdx)
			{
				if (cmbRegion.SelectedIndex > -1)
				{
					if (PopulateCountries(((RegionDef)cmbRegion.SelectedItem).ID))
					{
						cmbCountry.Enabled = true;
						bCountryEnabled = true;
					}
				}
				else
				{
					cmbCountry.Items.Clear();
				}
				currentRegionIdx = cmbRegion.SelectedIndex;
			}
		}

		/// <summary>
		/// When the user selects a country, if the selection is different from the previous one
		/// enable and disable the correct controls.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void cmbCountry_SelectedIndexChanged(object sender, EventArgs e)
		{
			// Ignores unchanged indexes. Country ID 205 gets the state combo, five-digit zip and
			// masked phone, and any other country gets free-text state, postal code and phone.
			// Each Enabled change is mirrored in its flag so ControlsEnabled can restore it later.
			if (cmbCountry.SelectedIndex != currentCountryIdx)
			{
				if (cmbCountry.SelectedIndex > -1)
				{
					if (((CountryDef)cmbCountry.SelectedItem).ID == 205)
					{
						txtStateProvince.Enabled = false;
						bStateProvinceEnabled = false;
						txtStateProvince.Visible = false;
						cmbStateUSA.Enabled = true;
						bStateUSAEnabled = true;
						cmbStateUSA.Visible = true;
						lblStateProvince.Text = "State:";
						txtPostalCode.Enabled = false;
						bPostalCodeEnabled = false;
						txtPostalCode.Visible = false;
						txtZip.Enabled = true;
						bZipEnabled = true;
						txtZip.Visible = true;
						lblZipPostalCode.Text = "Zip:";
						txtPhone.Enabled = false;
						bPhoneEnabled = false;
						txtPhone.Visible = false;
						txtPhoneUSA.Enabled = true;
						bPhoneUSAEnabled = true;
						txtPhoneUSA.Visible = true;
					}
					else
					{
						cmbStateUSA.Enabled = false;
						bStateUSAEnabled = false;
						cmbStateUSA.Visible = false;
						txtStateProvince.Enabled = true;
						bStateProvinceEnabled = true;
						txtStateProvince.Visible = true;
						lblStateProvince.Text = "State/Province:";
						txtZip.Enabled = false;
						bZipEnabled = false;
						txtZip.Visible = false;
						txtPostalCode.Enabled = true;
						bPostalCodeEnabled = true;
						txtPostalCode.Visible = true;
						lblZipPostalCode.Text = "Postal Code:";
						txtPhoneUSA.Enabled = false;
						bPhoneUSAEnabled = false;
						txtPhoneUSA.Visible = false;
						txtPhone.Enabled = true;
						bPhoneEnabled = true;
						txtPhone.Visible = true;
					}
					txtCity.Enabled = true;
					bCityEnabled = true;
					txtAddress1.Enabled = true;
					bAddress1Enabled = true;
					txtAddress2.Enabled = true;
					bAddress2Enabled = true;
					txtEMail.Enabled = true;
					bEMailEnabled = true;
				}
				else
				{
					// With no country chosen, every address input is disabled, and the free-text
					// boxes stay visible but unusable.
					cmbStateUSA.Enabled = false;
					bStateUSAEnabled = false;
					cmbStateUSA.Visible = false;
					txtStateProvince.Enabled = false;
					bStateProvinceEnabled = false;
					txtStateProvince.Visible = true;
					lblStateProvince.Text = "State/Province:";
					txtZip.Enabled = false;
					bZipEnabled = false;
					txtZip.Visible = false;
					txtPostalCode.Enabled = false;
					bPostalCodeEnabled = false;
					txtPostalCode.Visible = true;
					lblZipPostalCode.Text = "Postal Code:";
					txtPhoneUSA.Enabled = false;
					bPhoneUSAEnabled = false;
					txtPhoneUSA.Visible = false;
					txtPhone.Enabled = false;
					bPhoneEnabled = false;
					txtPhone.Visible = true;
					txtCity.Enabled = false;
					bCityEnabled = false;
					txtAddress1.Enabled = false;
					bAddress1Enabled = false;
					txtAddress2.Enabled = false;
					bAddress2Enabled = false;
					txtEMail.Enabled = false;
					bEMailEnabled = false;
				}
				// The address fields are cleared on every country change so no value from the
				// other layout is submitted; name, company and e-mail keep their text.
				cmbStateUSA.SelectedIndex	= -1;
				txtStateProvince.Text		= "";
				txtZip.Text					= "";
				txtPostalCode.Text			= "";
				txtPhoneUSA.Text			= "";
				txtPhone.Text				= "";
				txtCity.Text				= "";
				txtAddress1.Text			= "";
				txtAddress2.Text			= "";
				currentCountryIdx = cmbCountry.SelectedIndex;
			}
		}
		#endregion

		#region Thread handling methods

		/// <summary>
		/// Each private delegate type pairs with a method that changes a control. The Thread*
		/// wrapper calls it through Invoke, so a caller on the worker thread has it run on the UI
		/// thread and waits for it to finish.
		/// </summary>
		private delegate DialogResult MessageBoxShowFunc(Form owner, string message, string caption, MessageBoxButtons buttons, MessageBoxIcon icon);
		private DialogResult MessageBoxShow(Form owner, string message, string caption, MessageBoxButtons buttons, MessageBoxIcon icon)
		{
			return MessageBox.Show(owner, message, caption, buttons, icon);
		}

		/// <summary>
		/// Shows a message box on the UI thread, unless the form has already been closed.
		/// </summary>
		private DialogResult ThreadMessageBoxShow(Form owner, string message, string caption, MessageBoxButtons buttons, MessageBoxIcon icon)
		{
			// Checked under lockClosed so no box is raised for a form that has accepted a close;
			// callers then get Abort instead of a user's answer.
			lock (lockClosed)
			{
				if (bClosed)
					return DialogResult.Abort;
			}
			// Invoke blocks until the user dismisses the box and returns the result as object,
			// hence the cast.
			return (DialogResult)this.Invoke(new MessageBoxShowFunc(MessageBoxShow), owner, message, caption, buttons, icon);
		}

		private delegate void SetComboboxDataSourceFunc(ComboBox combobox, object oSource);
		private void SetComboboxDataSource(ComboBox combobox, object oSource)
		{
			combobox.DataSource = oSource;
		}
		private void ThreadSetComboboxDataSource(ComboBox combobox, object oSource)
		{
			// Invoking on the combo box itself runs the setter on the thread that owns its handle.
			combobox.Invoke(new SetComboboxDataSourceFunc(SetComboboxDataSource), combobox, oSource);
		}

		private delegate void SetComboboxDisplayMemberFunc(ComboBox combobox, string sName);
		private void SetComboboxDisplayMember(ComboBox combobox, string sName)
		{
			combobox.DisplayMember = sName;
		}
		private void ThreadSetComboboxDisplayMember(ComboBox combobox, string sName)
		{
			combobox.Invoke(new SetComboboxDisplayMemberFunc(SetComboboxDisplayMember), combobox, sName);
		}

		private delegate void SetComboboxValueMemberFunc(ComboBox combobox, string sName);
		private void SetComboboxValueMember(ComboBox combobox, string sName)
		{
			combobox.ValueMember = sName;
		}
		private void ThreadSetComboboxValueMember(ComboBox combobox, string sName)
		{
			combobox.Invoke(new SetComboboxValueMemberFunc(SetComboboxValueMember), combobox, sName);
		}

		private delegate void SetComboboxSelectedIndexFunc(ComboBox combobox, int iNew);
		private void SetComboboxSelectedIndex(ComboBox combobox, int iNew)
		{
			combobox.SelectedIndex = iNew;
		}
		private void ThreadSetComboboxSelectedIndex(ComboBox combobox, int iNew)
		{
			combobox.Invoke(new SetComboboxSelectedIndexFunc(SetComboboxSelectedIndex), combobox, iNew);
		}
		#endregion

		#region Thread controls handling methods

		private delegate void ControlEnabledFunc(Control ctrl, bool bNew);
		/// <summary>
		/// Target of ControlEnabledFunc for ThreadControlsEnabled; ControlsEnabled calls it
		/// directly.
		/// </summary>
		private void ControlEnabled(Control ctrl, bool bNew)
		{
			ctrl.Enabled = bNew;
		}

		/// <summary>
		/// (Re-)Enables the form controls when the required information becomes available or
		/// when an exception occurs.
		/// </summary>
		private void ControlsEnabled(bool bNew)
		{
			// For UI-thread callers such as PopulateCountries. Inputs that depend on the country
			// are ANDed with their flag, so false disables everything and true restores only the
			// current country's layout.
			ControlEnabled(lblName,				bNew);
			ControlEnabled(txtName,				bNew);
			ControlEnabled(lblCompany,			bNew);
			ControlEnabled(txtCompany,			bNew);
			ControlEnabled(lblRegion,			bNew);
			ControlEnabled(cmbRegion,			bNew);
			ControlEnabled(lblCountry,			bNew);
			ControlEnabled(cmbCountry,			bNew && bCountryEnabled);
			ControlEnabled(lblStateProvince,	bNew);
			ControlEnabled(txtStateProvince,	bNew && bStateProvinceEnabled);
			ControlEnabled(cmbStateUSA,			bNew && bStateUSAEnabled);
			ControlEnabled(lblZipPostalCode,	bNew);
			ControlEnabled(txtPostalCode,		bNew && bPostalCodeEnabled);
			ControlEnabled(txtZip,				bNew && bZipEnabled);
			ControlEnabled(lblCity,				bNew);
			ControlEnabled(txtCity,				bNew && bCityEnabled);
			ControlEnabled(lblAddress1,			bNew);
			ControlEnabled(txtAddress1,			bNew && bAddress1Enabled);
			ControlEnabled(lblAddress2,			bNew);
			ControlEnabled(lblAddress2Opt,		bNew);
			ControlEnabled(txtAddress2,			bNew && bAddress2Enabled);
			ControlEnabled(lblPhone,			bNew);
			ControlEnabled(txtPhone,			bNew && bPhoneEnabled);
			ControlEnabled(txtPhoneUSA,			bNew && bPhoneUSAEnabled);
			ControlEnabled(lblEMail,			bNew);
			ControlEnabled(txtEMail,			bNew && bEMailEnabled);
			ControlEnabled(btnSubmit,			bNew);
			ControlEnabled(btnCancel,			bNew);
		}

		/// <summary>
		/// Thread-specific method to which to handle the enabling/disabling of the form controls.
		/// </summary>
		private void ThreadControlsEnabled(bool bNew)
		{
			// Same rule as ControlsEnabled, but each control is set through its own Invoke so the
			// worker thread can call it; each call waits until the UI thread applies it.
			lblName.			Invoke(new ControlEnabledFunc(ControlEnabled), lblName,						        bNew                    );
			txtName.			Invoke(new ControlEnabledFunc(ControlEnabled), txtName,						        bNew                    );
			lblCompany.			Invoke(new ControlEnabledFunc(ControlEnabled), lblCompany,					        bNew                    );
			txtCompany.			Invoke(new ControlEnabledFunc(ControlEnabled), txtCompany,					        bNew                    );
			lblRegion.			Invoke(new ControlEnabledFunc(ControlEnabled), lblRegion,					        bNew                    );
			cmbRegion.			Invoke(new ControlEnabledFunc(ControlEnabled), cmbRegion,					        bNew                    );
			lblCountry.			Invoke(new ControlEnabledFunc(ControlEnabled), lblCountry,					        bNew                    );
			cmbCountry.			Invoke(new ControlEnabledFunc(ControlEnabled), cmbCountry,					        bNew && bCountryEnabled );
			lblStateProvince.	Invoke(new ControlEnabledFunc(ControlEnabled), lblStateProvince,			        bNew                    );
			txtStateProvince.	Invoke(new ControlEnabledFunc(ControlEnabled), txtStateProvince,			        bNew && bStateProvinceEnabled );
			cmbStateUSA.		Invoke(new ControlEnabledFunc(ControlEnabled), cmbStateUSA,					        bNew && bStateUSAEnabled);
			lblZipPostalCode.	Invoke(new ControlEnabledFunc(ControlEnabled), lblZipPostalCode,			        bNew                    );
			txtPostalCode.		Invoke(new ControlEnabledFunc(ControlEnabled), txtPostalCode,				        bNew && bPostalCodeEnabled );
			txtZip.				Invoke(new ControlEnabledFunc(ControlEnabled), txtZip,						        bNew && bZipEnabled     );
			lblCity.			Invoke(new ControlEnabledFunc(ControlEnabled), lblCity,						        bNew                    );
			txtCity.			Invoke(new ControlEnabledFunc(ControlEnabled), txtCity,						        bNew && bCityEnabled    );
			lblAddress1.		Invoke(new ControlEnabledFunc(ControlEnabled), lblAddress1,					        bNew                    );
			txtAddress1.		Invoke(new ControlEnabledFunc(ControlEnabled), txtAddress1,					        bNew && bAddress1Enabled);
			lblAddress2.		Invoke(new ControlEnabledFunc(ControlEnabled), lblAddress2,					        bNew                    );
			lblAddress2Opt.		Invoke(new ControlEnabledFunc(ControlEnabled), lblAddress2Opt,				        bNew                    );
			txtAddress2.		Invoke(new ControlEnabledFunc(ControlEnabled), txtAddress2,					        bNew && bAddress2Enabled);
			lblPhone.			Invoke(new ControlEnabledFunc(ControlEnabled), lblPhone,					        bNew                    );
			txtPhone.			Invoke(new ControlEnabledFunc(ControlEnabled), txtPhone,					        bNew && bPhoneEnabled   );
			txtPhoneUSA.		Invoke(new ControlEnabledFunc(ControlEnabled), txtPhoneUSA,					        bNew && bPhoneUSAEnabled);
			lblEMail.			Invoke(new ControlEnabledFunc(ControlEnabled), lblEMail,					        bNew                    );
			txtEMail.			Invoke(new ControlEnabledFunc(ControlEnabled), txtEMail,					        bNew && bEMailEnabled   );
			btnSubmit.			Invoke(new ControlEnabledFunc(ControlEnabled), btnSubmit,					        bNew                    );
			btnCancel.			Invoke(new ControlEnabledFunc(ControlEnabled), btnCancel,					        bNew                    );
		}

		private delegate void ControlUseWaitCursorFunc(Control ctrl, bool bNew);
		private void ControlUseWaitCursor(Control ctrl, bool bNew)
		{
			ctrl.UseWaitCursor = bNew;
		}

		/// <summary>
		/// Simulates a busy for the screen
		/// </summary>
		private void ControlsUseWaitCursor(bool bNew)
		{
			// Only panelControls gets the wait cursor; it lies behind the inputs.
			ControlUseWaitCursor(panelControls, bNew);
		}

		/// <summary>
		/// Thread-specific method to which to handle the enabling/disabling the screen work wait cursor.
		/// </summary>
		private void ThreadControlsUseWaitCursor(bool bNew)
		{
			// Invoked on panelControls so both Load and the worker thread can call it.
			panelControls.Invoke(new ControlUseWaitCursorFunc(ControlUseWaitCursor), panelControls, bNew);
		}

		/// <summary>
		/// Output a message through the trace callback.
		/// </summary>
		/// <param name="sMessage">The message to be output.</param>
		protected void OutputTrace(string sMessage)
		{
			if (outputTrace != null)
			{
				// A null callback is skipped, so the form works without trace output; the true and
				// -1 arguments are passed the same way on every call.
				outputTrace(sMessage, true, -1);
			}
		}

		/// <summary>
		/// Output an message of error through the error callback.
		/// </summary>
		/// <param name="sMessage">The message to be output.</param>
		protected void OutputError(string sMessage)
		{
			if (outputError != null)
			{
				// Used for every failure caught while loading the region or country list,
				// alongside the error message box.
				outputError(sMessage, true, -1);
			}
		}
		#endregion
	}
}
