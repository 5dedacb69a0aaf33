/*
 * Exercises the key manager's XML-backed licence-type and systems stores, the systems table
 * schema, a custom checkbox grid column and the registration ID kept in the current-user registry.
 * xUnit builds a new instance for each test, so the constructor and Dispose run around every test.
 * The constructor points XDG_CONFIG_HOME at a fresh temporary folder so the stores write there,
 * and Dispose restores the old value and deletes the folder. The registration test uses the real
 * registry instead and puts back what it found in its finally block.
 */
using System;
using System.Data;
using System.IO;
using System.Windows.Forms;
using DataGridViewCustom;
using HLUtilities;
using KEY_MANAGER;
using Microsoft.Win32;
using Xunit;

namespace Tests
{
    // Each test gets its own application-data folder (Mono: $XDG_CONFIG_HOME).
    public class KeyManagerTests : IDisposable
    {
        /// <summary>
        /// Read during field initialisation, before the constructor overrides the variable; if it
        /// was unset this is null, and setting null in Dispose removes the variable again.
        /// </summary>
        readonly string oldConfig = Environment.GetEnvironmentVariable("XDG_CONFIG_HOME");
        /// <summary>
        /// The "N" format gives 32 hex digits with no hyphens, so each instance gets a distinct
        /// folder name.
        /// </summary>
        readonly string dir = Path.Combine(Path.GetTempPath(), "km-" + Guid.NewGuid().ToString("N"));

        public KeyManagerTests()
        {
            Directory.CreateDirectory(dir);
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", dir);
        }

        public void Dispose()
        {
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", oldConfig);
            // Recursive, so any XML files the stores wrote under the folder go with it.
            Directory.Delete(dir, true);
        }

        [Fact]
        public void K1_LicenceTypesSeededThenSaved()
        {
            var db = new DatabaseManager_KeyLicenseTypes();
            // A store with no file on disk returns the two seeded names, in this order.
            Assert.Equal(new[] { "Pro App", "Viewer" }, db.GetAll().Values);
            // Key 3 is new and is added, while key 2 already exists and has its name replaced,
            // which is why the count below is 3 and not 4.
            db.SaveType(3, "Trial");
            db.SaveType(2, "Viewer Plus");
            var types = db.GetAll();
            Assert.Equal(3, types.Count);
            Assert.Equal("Trial", types[3]);
            Assert.Equal("Viewer Plus", types[2]);
        }

        [Fact]
        public void K2_SystemSavedReadByMacSavedAgain()
        {
            var db = new DatabaseManager_Systems();
            var system = new SystemDef("0011223344AA", "Lab", "bench", "127.0.0.1", 5000, true, "1.0");
            db.SaveSystem(system);
            system.Name = "Lab 2";
            // The second save uses the same MAC, so it updates the existing row instead of adding
            // one, leaving a single row.
            db.SaveSystem(system);
            DataTable table = db.GetTable();
            Assert.Single(table.Rows);
            DataRow row = table.Rows.Find("0011223344AA");
            Assert.Equal("Lab 2", row[DatabaseXML_Systems.NAME_COL_SYSTEM_NAME]);
            Assert.Equal(5000, row[DatabaseXML_Systems.NAME_COL_PORT_EXTERNAL]);
            Assert.Equal(true, row[DatabaseXML_Systems.NAME_COL_RELAY_ON_FLAG]);
        }

        [Fact]
        public void K2_SystemOnAPortAbove32767IsSaved()
        {
            var db = new DatabaseManager_Systems();
            // The host and port arrive together in the address argument; the stored row splits
            // them, and 40000 is above 32767, the largest value a 16-bit signed port field could
            // hold.
            db.SaveSystem(new SystemDef("0011223344BB", "10.0.0.5:40000", "", "", 0, false, ""));
            DataRow row = db.GetTable().Rows.Find("0011223344BB");
            Assert.Equal("10.0.0.5", row[DatabaseXML_Systems.NAME_COL_ADDRESS_EXTERNAL]);
            Assert.Equal(40000, row[DatabaseXML_Systems.NAME_COL_PORT_EXTERNAL]);
        }

        [Fact]
        public void UnreadableStoreThrowsItsReadError()
        {
            // Builds the folder the licence-type store reads from under the temporary config
            // folder and puts unparseable text in its file.
            string folder = Path.Combine(dir, "Fabrikam Automation", "DB_DEALER");
            Directory.CreateDirectory(folder);
            File.WriteAllText(Path.Combine(folder, "db_dealer_licensetypes.xml"), "not xml");
            // Assert.Throws matches the exact type only, so the store has to surface the read
            // failure as a plain Exception, not a subclass.
            var e = Assert.Throws<Exception>(() => new DatabaseManager_KeyLicenseTypes().GetAll());
            Assert.NotEmpty(e.Message);
        }

        [Fact]
        public void SystemWithoutMacIsNotSaved()
        {
            var db = new DatabaseManager_Systems();
            // An empty MAC is rejected with this message, and the table stays empty afterwards.
            var e = Assert.Throws<Exception>(() => db.SaveSystem(new SystemDef("", "Lab", "", "127.0.0.1", 1, false, "")));
            Assert.Equal("Cannot save system: ID is missing.", e.Message);
            Assert.Empty(db.GetTable().Rows);
        }

        [Fact]
        public void K3_SystemsSchemaDefaultsAndKey()
        {
            DataTable table = DataViewSystems.CreateDataset().Tables[DataViewSystems.NAME_TABLE];
            Assert.Equal(6, table.Columns.Count);
            DataRow row = table.NewRow();
            // The data column allows no null, so a row with nothing set is refused.
            Assert.Throws<NoNullAllowedException>(() => table.Rows.Add(row));
            row[DataViewSystems.NAME_COL_DATA] = 1;
            table.Rows.Add(row);
            // Once added, the row carries the column defaults: twelve zeros for the MAC and
            // DateTime.MinValue for the last-connected time.
            Assert.Equal("000000000000", row[DataViewSystems.NAME_COL_MAC]);
            Assert.Equal(DateTime.MinValue, row[DataViewSystems.NAME_COL_LAST_CONNECTED]);
            Assert.Same(row, table.Rows.Find("000000000000"));
            // A null in the item array leaves that column at its default, so this row also gets
            // the all-zero MAC and breaks the primary-key uniqueness.
            Assert.Throws<ConstraintException>(() => table.Rows.Add(null, null, null, null, null, 2));
        }

        [Fact]
        public void K4_NewRowStartsChecked()
        {
            using (var grid = new DataGridView())
            {
                // The constructor argument sets the value a cell of this column shows on the
                // grid's new row; a new DataGridView has the new row at NewRowIndex.
                grid.Columns.Add(new CheckBoxColumnCustom(true));
                grid.Columns.Add(new CheckBoxColumnCustom(false));
                DataGridViewRow row = grid.Rows[grid.NewRowIndex];
                Assert.Equal(true, row.Cells[0].DefaultNewRowValue);
                Assert.Equal(false, row.Cells[1].DefaultNewRowValue);
            }
        }

        [Fact]
        public void K5_RegistrationIdRoundTrip()
        {
            const string parent = "Software\\Contoso Devices", subKey = parent + "\\Registration";
            // Records whether the parent key and an old ID already existed, so the finally block
            // can put the registry back as it was.
            bool hadParent = Registry.CurrentUser.OpenSubKey(parent) != null;
            object old = Registry.CurrentUser.OpenSubKey(subKey)?.GetValue("ID");
            try
            {
                // Creates the subkey if needed and removes any ID, so the first read reports not
                // registered.
                Registry.CurrentUser.CreateSubKey(subKey).DeleteValue("ID", false);
                Assert.False(new UserRegistration().Registered);
                // Written through one instance and read through another, so the value has to make
                // the round trip through the registry.
                new UserRegistration().ID = 42;
                var registration = new UserRegistration();
                Assert.Equal(42, registration.ID);
                Assert.True(registration.Registered);
            }
            finally
            {
                // With no earlier ID, the test removes only the subkey if the parent already
                // existed, or the whole parent it created; otherwise it writes the old ID back.
                if (old == null) Registry.CurrentUser.DeleteSubKeyTree(hadParent ? subKey : parent, false);
                else Registry.CurrentUser.CreateSubKey(subKey).SetValue("ID", old);
            }
        }
    }
}
