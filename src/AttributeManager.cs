/*
 * Caches lookup data fetched from the mobile interface behind one shared instance. GetInstance
 * creates the instance on its first call with the interface it is given, and every later call
 * returns that same instance, so all lookups use the first caller's interface. Each getter fetches
 * once and keeps the result. Storage areas are also written into the local SQLite cache when sync
 * is off, before they are kept.
 */
using System.Data.SQLite;

namespace PistolGrip
{
    public class AttributeManager
    {
        #region Singleton

        private static AttributeManager instance = null;
        private MobileInterface mi = null;


        // Unique cache data
        private ixlalio.BarrelAttribDTO barrelAttrib = null;
        private ixlalio.BaseDTO[] storageAreas = null;

        /// <summary>
        /// Private Constructor - singleton
        /// </summary>
        private AttributeManager(MobileInterface mi)
        {
            this.mi = mi;
           
        }

        /// <summary>
        /// Static singleton accessor
        /// </summary>
        /// <returns></returns>
        public static AttributeManager GetInstance(MobileInterface mi)
        {
            if (instance == null)
            {
                instance = new AttributeManager(mi);                  
            }
            return instance;
        }

        #endregion 

        #region Method Implementation


        public ixlalio.BarrelAttribDTO GetBarrelAttrib()
        {
            if (barrelAttrib == null)
            {
                barrelAttrib = mi.getBarrelAttributes();
            }
            return barrelAttrib;
        }

        public ixlalio.BaseDTO[] GetStorageAreas()
        {
            if (storageAreas == null)
            {
                ixlalio.CodedDTO[] sav = mi.getStorageAreas();
                if (!VINx2Settings.getInstance().UseSync)
                {
                    SQLiteConnection sqc = CacheManager.getInstance().connect();
                    try
                    {
                        CacheManager.getInstance().loadStorageAreas(sqc, sav);

                    }
                    finally
                    {
                        sqc.Close();
                    }
                }
                // Assigned only after the cache load succeeds, so a failed load leaves the field
                // null and the next call fetches again.
                storageAreas = sav;
            }
            return storageAreas;
        }


        #endregion

    }
}
