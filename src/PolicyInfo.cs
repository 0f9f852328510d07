/*
 * Holds a single shared policy record and a fixed storage location value. PolicyInfo is created
 * lazily as one instance, and CacheManager fills its fields from the database when refresh runs.
 * Callers then read the policy through its properties. FixedLocationBean carries an area, a bay
 * and an optional position, and formats them either for display or as a comma-joined string.
 */
using System;

namespace PistolGrip
{
    class PolicyInfo
    {
        public const int POLICY_INFO_KEY = 1;
        public const string ID = "id";
        public const string CTXNAME = "ctxName";
        public const string AUTHKEY = "authKey";
        public const string INDIVIDUALNAME = "individualName";
        public const string FORCELOCATION = "forceLocation";
        public const string FIXEDLOCATION = "fixedLocation";
        public const string INCREMENTLOCATION = "incrementLocation";

        /// <summary>
        /// The one shared instance, which stays null until the first getInstance call.
        /// </summary>
        private static PolicyInfo instance;
        private string contextName;
        private string authKey;
        private string individualName;
        private bool forceLocation;
        private bool fixedLocation;
        private bool incrementLocation;

        public static PolicyInfo getInstance()
        {
            // Only the first call constructs the object and loads it from the database. Later
            // calls return the same object as it stands, so call refresh to pick up newer database
            // values.
            if (instance == null)
            {
                instance = new PolicyInfo();
                instance.refresh();
            }
            return instance;
        }

        /// <summary>
        /// Private so that getInstance is the only way to obtain a PolicyInfo.
        /// </summary>
        private PolicyInfo()
        {
        }

        public void refresh()
        {
            // Passes this same object to CacheManager, so the values it loads land in the instance
            // that every getInstance caller shares.
            CacheManager.getInstance().updatePolicyFromDatabase(this);
        }

        public string ContextName
        {
            get { return contextName; }
            set { contextName = value; }
        }

        public string AuthKey
        {
            get { return authKey; }
            set { authKey = value; }
        }

        public string IndividualName
        {
            get { return individualName; }
            set { individualName = value; }
        }

        public bool ForceLocation
        {
            get { return forceLocation; }
            set { forceLocation = value; }
        }

        public bool FixedLocation
        {
            get { return fixedLocation; }
            set { fixedLocation = value; }
        }

        public bool IncrementLocation
        {
            get { return incrementLocation; }
            set { incrementLocation = value; }
        }
    }

    public class FixedLocationBean
    {
        private int storageAreaId;
        private string storageAreaName;
        private string storageAreaDescription;
        private string bay;
        /// <summary>
        /// Nullable because a fixed location may name an area and bay without a position.
        /// </summary>
        private int? position;
        
        /// <summary>
        /// Gets or sets the <see cref="StorageArea"/> id
        /// </summary>
        public int StorageAreaId
        {
            get { return storageAreaId; }
            set { storageAreaId = value; }
        }

        /// <summary>
        /// Gets or sets the <see cref="StorageArea"/> name
        /// </summary>
        public string StorageAreaName
        {
            get { return storageAreaName; }
            set { storageAreaName = value; }
        }

        /// <summary>
        /// Gets or sets the <see cref="StorageArea"/> description
        /// </summary>
        public string StorageAreaDescription
        {
            get { return storageAreaDescription; }
            set { storageAreaDescription = value; }
        }

        /// <summary>
        /// Gets or sets the Bay of this fixed location
        /// </summary>
        public string Bay
        {
            get { return bay; }
            set { bay = value; }
        }

        /// <summary>
        /// Gets or sets the Position of the barrel within the Bay
        /// </summary>
        public int? Position
        {
            get { return position; }
            set { position = value; }
        }

        public override string ToString()
        {
            // A null position or name formats as empty text, for example "Area=A / Bay=3 / Pos=".
            return string.Format("Area={0} / Bay={1} / Pos={2}", storageAreaName, bay, position);
        }

        public String ToBreakDownString()
        {
            // Trim removes only leading and trailing commas. Area "A", bay "3" and a null position
            // give "A,3,", which trims to "A,3". A missing middle part stays, as in "A,,5", and
            // all three null give an empty string.
            return string.Format("{0},{1},{2}", storageAreaName, bay, position).Trim(new char[]{','});
        }
    }
}
