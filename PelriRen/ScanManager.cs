using System.Collections.Generic;

using GalbeTo;
using GalbeTo.GenericData;
using GalbeTo.BrivelorEvents;

namespace PelriRen
{
    /// <summary>
    /// This class is a singleton instance that performs all the scanning functions
    /// detecting BRIVELOR modules on the network.  If both serial and ethernet enabled
    /// modules are on the network, both Serial and Ethernet Providers must be
    /// specified to avoid a null pointer exception.
    /// </summary>
    public class ScanManager
    {
        private EthernetScanner ethernetScanner;
        private VnetScanner     vnetScanner;
        private TransferDataTable serverTable;
        private static ScanManager instance = null;
        /// <summary>
        /// The lock is on the Type object, so other code locking typeof(ScanManager) contends with
        /// Create.
        /// </summary>
        private static object cLock = typeof(ScanManager);
        
        /// <summary>
        /// occurs while searching for remote bindings
        /// </summary>
        public event BrivelorEventHandler SearchInProgress;
        /// <summary>
        /// occurs when search is initiated.
        /// </summary>
        public event BrivelorEventHandler SearchBegun;
        /// <summary>
        /// Occurs when search is either stopped or timed out.
        /// </summary>
        public event BrivelorEventHandler SearchIsComplete;
        /// <summary>
        /// TransferDataTable of remote bingings
        /// </summary>
        public TransferDataTable NetworkDevices
        {
            get
            {
                return serverTable;
            }
        }

        /// <summary>
        /// Specifies the provider of the ethernet scanner.
        /// </summary>
        public Network EthernetProvider
        {
            // Each assignment creates a new scanner sharing this manager's single table. Starting
            // or stopping a scan before both providers are set throws on the null scanner.
            set
            {
                this.ethernetScanner = EthernetScanner.Create(value);
                this.ethernetScanner.TransferTable = serverTable;
            }
        }

        /// <summary>
        /// Specifies the provider of the Vnet scanner.  Both Serial and USB
        /// Communications are done via the Vnet protocol.
        /// </summary>
        public BrivelorCommObject SerialProvider
        {
            set
            {
                this.vnetScanner = VnetScanner.Create(value);
                this.vnetScanner.TransferTable = serverTable;
            }
        }

        /// <summary>
        /// Retrieve the private EthernetScanner class.
        /// </summary>
        public EthernetScanner EthernetScanner { get { return ethernetScanner; } }
        /// <summary>
        /// Retrieve the private VNetScanner class.
        /// </summary>
        public VnetScanner VnetScanner { get { return vnetScanner; } }


        /// <summary>
        /// Create the singleton instance of the ScanManager class.
        /// </summary>
        /// <returns></returns>
        public static ScanManager Create()
        {
            lock (cLock)
            {
                if (null == instance)
                {
                    instance = new ScanManager();
                }
                return instance;
            }
        }

        private ScanManager()
        {
            serverTable = new TransferDataTable();

        }

        /// <summary>
        /// Starts all search engine types.  Clears any lost modules.
        /// 
        /// Fires SearchBegin.
        /// </summary>
        public void AllScanStart()
        {
            // The table is cleared before starting, so devices from earlier scans disappear.
            serverTable.Clear();
            ethernetScanner.Start();
            vnetScanner.Start();
            BrivelorEventHelper.FireSyncEvent( SearchBegun, new object[] { this, new BrivelorEventArgs() } );
            BrivelorEventHelper.FireSyncEvent( SearchInProgress, new object[] { this, new BrivelorEventArgs() } ); 
        }

        /// <summary>
        /// Stops all search engine types
        /// 
        /// Fires SearchIsComplete
        /// </summary>
        public void AllScanStop()
        {
            ethernetScanner.Stop();
            vnetScanner.Stop();
            BrivelorEventHelper.FireSyncEvent( SearchIsComplete, new object[] { this, new BrivelorEventArgs() } );
        }

        /// <summary>
        /// This assumes all filters are already set.  For option of setting filters prior to
        /// scan, related drectly below....
        /// 
        /// Fires SearchBegun
        /// </summary>
        public void EthernetScanStart()
        {
            // A running scan is stopped first, so Start is never called twice on the same scanner.
            if ( ethernetScanner.IsScanning == true ) 
                ethernetScanner.Stop();

            serverTable.Clear(); //Clearing to start as of this version

            
            ethernetScanner.Start();
            BrivelorEventHelper.FireSyncEvent( SearchBegun, new object[] { this, new BrivelorEventArgs() } );
            BrivelorEventHelper.FireSyncEvent( SearchInProgress, new object[] { this, new BrivelorEventArgs() } );
        }
        /// <summary>
        /// Starts an Ethernet Scan but also sets the filters.  This method clears
        /// the filter list before populating the filter from this new method.
        /// </summary>
        /// <param name="include">List of inclusive filters</param>
        /// <param name="exclude">List of exclusive filters</param>
        public void EthernetScanStart(int[] include, int[] exclude)
        {
            // Filters are replaced rather than merged, and null arrays throw in the foreach loops.
            ethernetScanner.ScanFilter.ClearAll();

            foreach (int i in include)
            {
                ethernetScanner.ScanFilter.AddInclusive(i);
            }

            foreach (int i in exclude)
            {
                ethernetScanner.ScanFilter.AddExclusive(i);
            }

            EthernetScanStart();
        }

        /// <summary>
        /// Stop the ethernet Scan; can restart at a latter time.  Since Ethernet Scanner doesn't have
        /// a timeout, there is no timer to close the search.  We must fire OnSearchIsComplete to
        /// that the ScanEngine puts in documented stop state.
        /// </summary>
        public void EthernetScanStop()
        {
            ethernetScanner.Stop();
            BrivelorEventHelper.FireSyncEvent( SearchIsComplete, new object[] { this, new BrivelorEventArgs() } );
        }

        /// <summary>
        /// Start an vnet search engine scan without setting filters.
        /// 
        /// Fire OnSearchBegun
        /// </summary>
        public void VnetScanStart()
        {

            if ( vnetScanner.IsScanning == true ) 
                vnetScanner.Stop();

            // Unlike the Ethernet start, this does not clear serverTable, so earlier results stay
            // in the table.
            vnetScanner.Start();
            BrivelorEventHelper.FireSyncEvent( SearchBegun, new object[] { this, new BrivelorEventArgs() } );
            BrivelorEventHelper.FireSyncEvent( SearchInProgress, new object[] { this, new BrivelorEventArgs() } );
        }
        
        /// <summary>
        /// Starts an Vnet Scan but also sets the filters.  This method clears
        /// the filter list before populating the filter from this new method.
        /// </summary>
        /// <param name="include">List of inclusive filters</param>
        /// <param name="exclude">List of exclusive filters</param>
        public void VnetScanStart(int[] include, int[] exclude)
        {
            vnetScanner.ScanFilter.ClearAll();

            foreach (int i in include)
            {
                vnetScanner.ScanFilter.AddInclusive(i);
            }

            foreach (int i in exclude)
            {
                vnetScanner.ScanFilter.AddExclusive(i);
            }
            
            VnetScanStart();
        }

        /// <summary>
        /// Stop the Vnet Scan; can restart at a latter time.  Since Vnet Scanner doesn't have
        /// a timeout, there is no timer to close the search.  We must fire OnSearchIsComplete to
        /// that the ScanEngine puts in documented stop state.
        /// </summary>
        public void VnetScanStop()
        {
            vnetScanner.Stop();
            BrivelorEventHelper.FireSyncEvent( SearchIsComplete, new object[] { this, new BrivelorEventArgs() } );
        }
    }
}
