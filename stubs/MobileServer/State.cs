// Stand-in for the cellar server: its data, loaded from the seed file and kept in memory.
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml.Serialization;
using PistolGrip.ixlalio;

namespace MobileServer
{
    /// <summary>
    /// A user who may log in, with the policies sent at login.
    /// </summary>
    public class User
    {
        public string name;
        public string password;
        public string individualName;
        public string contextName;
        [XmlElement("policies")]
        public BarrelPolicyInfo[] policies;
    }

    /// <summary>
    /// Everything the server knows. A barrel belongs to the group its "group" names; a worksheet's
    /// jobs are the jobs whose name is its code.
    /// </summary>
    [XmlRoot("seed", Namespace = "http://mobile.wms.dorrarel.com/jaws")]
    public class State
    {
        [XmlElement("user")] public List<User> users = new List<User>();
        [XmlElement("storageArea")] public List<CodedDTO> storageAreas = new List<CodedDTO>();
        [XmlElement("owner")] public List<CodedDTO> owners = new List<CodedDTO>();
        [XmlElement("building")] public List<BaseDTO> buildings = new List<BaseDTO>();
        [XmlElement("cooper")] public List<CodedDTO> coopers = new List<CodedDTO>();
        [XmlElement("forest")] public List<CodedDTO> forests = new List<CodedDTO>();
        [XmlElement("oakType")] public List<string> oakTypes = new List<string>();
        [XmlElement("state")] public List<string> states = new List<string>();
        [XmlElement("wine")] public List<WineDTO> wines = new List<WineDTO>();
        [XmlElement("barrel")] public List<BarrelDTO> barrels = new List<BarrelDTO>();
        [XmlElement("group")] public List<BarrelGroupDTO> groups = new List<BarrelGroupDTO>();
        [XmlElement("job")] public List<JobDTO> jobs = new List<JobDTO>();
        [XmlElement("worksheet")] public List<WorksheetDTO> worksheets = new List<WorksheetDTO>();

        [XmlIgnore] public List<JobInfoDTO> jobInfos = new List<JobInfoDTO>();
        [XmlIgnore] public List<TastingNoteDTO> notes = new List<TastingNoteDTO>();
        [XmlIgnore] public List<string> log = new List<string>();
        /// <summary>
        /// When each barrel ("BA"), group ("BG"), job ("JB") and wine ("WB") last changed, by type
        /// and id.
        /// </summary>
        [XmlIgnore] public Dictionary<string, DateTime> changed = new Dictionary<string, DateTime>();

        /// <summary>
        /// Reads the seed; a job without a scheduled date is scheduled for today.
        /// </summary>
        public static State Load(string file)
        {
            State s;
            using (FileStream fs = File.OpenRead(file))
            {
                s = (State)new XmlSerializer(typeof(State)).Deserialize(fs);
            }
            foreach (JobDTO j in s.jobs)
            {
                if (string.IsNullOrEmpty(j.scheduledDate))
                {
                    j.scheduledDate = DateTime.Today.ToString("yyyy-MM-dd") + " 08:00:00";
                }
                s.touch("JB", j.id);
            }
            s.barrels.ForEach(b => s.touch("BA", b.id));
            s.groups.ForEach(g => s.touch("BG", g.id));
            s.wines.ForEach(w => s.touch("WB", w.id));
            return s;
        }

        public void touch(string type, int id)
        {
            changed[type + id] = DateTime.Now;
        }

        public bool changedSince(string type, int id, DateTime since)
        {
            DateTime at;
            return changed.TryGetValue(type + id, out at) && at >= since;
        }
    }
}
