namespace ObnoLio
{
    /// <summary>
    /// The purpose of this class is to provide a central access point for functions that are relevant throughout the whole application
    /// </summary>
    public class ObnoLioUtilityClass
    {
        #region Properties

        /// <summary>
        /// first part of Path to the Parasolid schema v23.0 so that build and production branches can have differently configured file paths
        /// </summary>
        public static string parasolidSchemaPath;

        /// <summary>
        /// Global HDB of the application
        /// </summary>
        public static HDB hdb = null;

        #endregion

        #region Private Variables

        /// <summary>
        /// Indicates whether or not the compound file class has been initiated
        /// </summary>
        private static bool isCompoundFileInitiated = false;

        /// <summary>
        /// This object is used to create a critical code section using locks for all the places with HOOPS 3dF functions are being used.
        /// Even though the Hoops 3dF manual says that Hoops is thread safe, we have experienced application crashes when it is use concurently. Therefore we use locks.
        /// </summary>
        public static object hoopsRunningLock = new object();


        #endregion

        #region Public Methods

        /// <summary>
        /// Initilization method
        /// </summary>
        public static void Init()
        {
            //Global Init as it needs to be called before a CD can be processed
            if (hdb == null)
            {
                // If initialisation throws, the exception is swallowed and the HDB is reset,
                // so a later Init call will retry.
                try
                {
                    //Makes sure the HDB is initialized once for each instance.
                    hdb = new HDB();
                    // Set once per process and guarded by the null check. The check is not locked,
                    // so concurrent first calls could both create an HDB.
                    hdb.Init();

                    //Setup Hoops preferences
                    HCS.Define_System_Options("no warnings, no errors");
                    // Full multi-threading is enabled in HOOPS, yet callers still serialise HOOPS
                    // calls through hoopsRunningLock.
                    HCS.Define_System_Options("multi-threading = full");
                }
                catch
                {
                    hdb = null;
                }
            }
        }


        #endregion

        #region Properties

        /// <summary>
        /// Property for the CurrentHDB, useful for work directly with the 3dF API
        /// </summary>
        public static HDB CurrentHDB
        {
            get
            {
                // Null until Init has run successfully.
                return hdb;
            }
        }

        #endregion
    }
}
