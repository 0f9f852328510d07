// Stand-in for the cellar server: the operations the program calls, done on the in-memory State.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Xml.Serialization;
using PistolGrip.ixlalio;

namespace MobileServer
{
    /// <summary>
    /// One public method per operation, named and typed as in the proxy; Server calls them by name.
    /// An exception becomes a SOAP fault carrying its message.
    /// </summary>
    public class Service
    {
        const int SearchCap = 50;
        const int PageSize = 5;
        const string DateFormat = "yyyy-MM-dd HH:mm:ss";

        private State s;

        public Service(State state)
        {
            s = state;
        }

        public AuthResponse login(string username, string password)
        {
            User u = s.users.Find(x => x.name == username);
            AuthResponse r = new AuthResponse { authKey = "" };
            if (u == null || u.password != password)
            {
                r.authMessage = "BAD_CREDENTIALS";
                return r;
            }
            r.authMessage = "AUTH";
            r.contextName = u.contextName;
            r.individualName = u.individualName;
            r.policies = u.policies;
            return r;
        }

        public void ping(string arg0)
        {
        }

        public void log(string arg0)
        {
            s.log.Add(arg0);
            Console.WriteLine("log: " + arg0);
        }

        public WineDTO locateWine(int arg0)
        {
            return withJobs(s.wines.Find(w => w.id == arg0));
        }

        public BarrelDTO locateBarrel(int arg0)
        {
            return withJobs(s.barrels.Find(b => b.id == arg0));
        }

        public BarrelDTO locateBarrelFromAssetId(string arg0)
        {
            return withJobs(byAsset(arg0));
        }

        public BarrelDTO saveBarrel(BarrelDTO arg0)
        {
            int i = s.barrels.FindIndex(b => b.id == arg0.id);
            if (i < 0)
            {
                throw new ArgumentException("No barrel with id " + arg0.id);
            }
            s.barrels[i] = arg0;
            s.touch("BA", arg0.id);
            return withJobs(arg0);
        }

        /// <summary>
        /// Creates arg1 barrels like arg0; more than one, or one without a name, get codes made from
        /// their ids. The answer carries their codes, for the asset ids to be associated.
        /// </summary>
        public AssetAssocDTO[] addBarrel(BarrelDTO arg0, int arg1)
        {
            List<AssetAssocDTO> made = new List<AssetAssocDTO>();
            for (int i = 0; i < arg1; i++)
            {
                BarrelDTO b = clone(arg0);
                b.id = s.barrels.Max(x => x.id) + 1;
                if (arg1 > 1 || string.IsNullOrEmpty(b.name))
                {
                    b.name = string.Format("B{0:0000}", b.id);
                }
                b.assetId = null;
                s.barrels.Add(b);
                s.touch("BA", b.id);
                made.Add(new AssetAssocDTO { code = b.name });
            }
            return made.ToArray();
        }

        public void associateBarrels(BarrelAssocDTO arg0)
        {
            string where = text(arg0.location);
            foreach (AssetAssocDTO a in arg0.assoc ?? new AssetAssocDTO[0])
            {
                BarrelDTO b = s.barrels.Find(x => x.name == a.code);
                if (b == null)
                {
                    throw new ArgumentException("No barrel " + a.code);
                }
                setAsset(b, a.assetId);
                if (where != null)
                {
                    b.location = where;
                }
            }
        }

        public void assignAssetId(int arg0, string arg1)
        {
            BarrelDTO b = s.barrels.Find(x => x.id == arg0);
            if (b == null)
            {
                throw new ArgumentException("No barrel with id " + arg0);
            }
            setAsset(b, arg1);
        }

        public BarrelDTO moveBarrel(MoveBarrelDTO arg0)
        {
            BarrelDTO b = s.barrels.Find(x => x.id == arg0.barrelId);
            string where = text(arg0.stackCoord);
            if (b == null || where == null)
            {
                throw new ArgumentException(b == null ? "No barrel with id " + arg0.barrelId : "No location given");
            }
            b.location = where;
            s.touch("BA", b.id);
            return withJobs(b);
        }

        /// <summary>
        /// Moves the group and its barrels; the barrels go to the first location.
        /// </summary>
        public BarrelGroupDTO moveBarrelGroup(MoveBarrelGroupDTO arg0)
        {
            BarrelGroupDTO g = s.groups.Find(x => x.id == arg0.barrelGroupId);
            string[] where = (arg0.locations ?? new StackCoordDTO[0]).Select(text).Where(t => t != null).ToArray();
            if (g == null || where.Length == 0)
            {
                throw new ArgumentException(g == null ? "No group with id " + arg0.barrelGroupId : "No location given");
            }
            placeGroup(g, where);
            return group(g, false);
        }

        public int checkForContents(string arg0)
        {
            BarrelDTO b = byAsset(arg0);
            return b != null && b.product != null ? b.product.id : -1;
        }

        public BarrelSearchResponse searchForBarrels(BarrelSearchRequest arg0)
        {
            List<BarrelDTO> found = s.barrels.Where(b => (arg0.inactive || !b.inactive)
                && has(b.name, arg0.name)
                && (string.IsNullOrEmpty(arg0.batchCode) || (b.product != null && has(wineName(b.product.id), arg0.batchCode)))
                && (!arg0.inUse || b.inUse)
                && (!arg0.empty || b.product == null)
                && (arg0.ownerId == 0 || (b.owner != null && b.owner.id == arg0.ownerId))
                && (string.IsNullOrEmpty(arg0.ownerName) || (b.owner != null && has(b.owner.name, arg0.ownerName)))
                && has(b.colour, arg0.colour) && has(b.barrelState, arg0.state)).ToList();
            BarrelSearchResponse r = new BarrelSearchResponse();
            r.barrels = found.Take(SearchCap).Select(b => new BarrelSearchResult { id = b.id, name = b.name, description = b.description, inactive = b.inactive, location = b.location }).ToArray();
            limit(r, found.Count, "barrels");
            return r;
        }

        public BarrelGroupSearchResponse searchForBarrelGroups(BarrelGroupSearchRequest arg0)
        {
            List<BarrelGroupDTO> found = s.groups.Where(g => (arg0.inactive || !g.inactive)
                && has(g.name, arg0.name)
                && (string.IsNullOrEmpty(arg0.batchCode) || (g.product != null && has(wineName(g.product.id), arg0.batchCode)))
                && (arg0.ownerId == 0 || (g.owner != null && g.owner.id == arg0.ownerId))).ToList();
            BarrelGroupSearchResponse r = new BarrelGroupSearchResponse();
            r.barrelGroups = found.Take(SearchCap).Select(g => new BarrelGroupSearchResult { id = g.id, name = g.name, description = g.description, inactive = g.inactive, location = g.locationText, noOfBarrels = members(g).Count }).ToArray();
            limit(r, found.Count, "groups");
            return r;
        }

        public TypedBaseDTO[] quickSearch(string arg0)
        {
            List<TypedBaseDTO> r = new List<TypedBaseDTO>();
            r.AddRange(s.barrels.Where(x => has(x.name, arg0)).Select(x => typed("BA", x)));
            r.AddRange(s.groups.Where(x => has(x.name, arg0)).Select(x => typed("BG", x)));
            r.AddRange(s.wines.Where(x => has(x.name, arg0)).Select(x => typed("WB", x)));
            r.AddRange(s.worksheets.Where(x => has(x.name, arg0)).Select(x => typed("WS", x)));
            return r.ToArray();
        }

        public WorksheetDTO locateWorksheet(string arg0)
        {
            WorksheetDTO ws = s.worksheets.Find(w => w.name == arg0);
            if (ws != null)
            {
                ws.jobs = s.jobs.Where(j => j.name == ws.name).ToArray();
            }
            return ws;
        }

        /// <summary>
        /// The user's jobs on the day of arg1 ("yyyy-MM-dd HH:mm:ss"); a job is the user's when it
        /// is assigned to the user's name or login.
        /// </summary>
        public JobDTO[] getScheduledJobsForOperator(string arg0, string arg1)
        {
            User u = s.users.Find(x => x.name == arg0);
            string day = datePart(arg1);
            return s.jobs.Where(j => u != null && (j.assignedToName == u.name || j.assignedToName == u.individualName) && datePart(j.scheduledDate) == day).ToArray();
        }

        public JobDTO[] getScheduledJobsForBarrel(int arg0)
        {
            return todays("BA", arg0);
        }

        public JobDTO[] getScheduledJobsForBarrelGroup(int arg0)
        {
            return todays("BG", arg0);
        }

        public JobDTO[] getScheduledJobsForWine(int arg0)
        {
            return todays("WB", arg0);
        }

        public CompositionDTO[] getCompositionForWine(int arg0)
        {
            WineDTO w = s.wines.Find(x => x.id == arg0);
            return w != null && w.compositions != null ? w.compositions : new CompositionDTO[0];
        }

        public LiveMetricDTO[] getLiveMetricsForWine(int arg0)
        {
            WineDTO w = s.wines.Find(x => x.id == arg0);
            return w != null && w.liveMetrics != null ? w.liveMetrics : new LiveMetricDTO[0];
        }

        public BarrelAttribDTO getBarrelAttributes()
        {
            return new BarrelAttribDTO { buildings = s.buildings.ToArray(), owners = s.owners.ToArray(), coopers = s.coopers.ToArray(), forests = s.forests.ToArray(), oakTypes = s.oakTypes.ToArray(), states = s.states.ToArray() };
        }

        public CodedDTO[] getStorageAreas()
        {
            return s.storageAreas.ToArray();
        }

        public BarrelGroupDTO locateBarrelGroup(int arg0)
        {
            return group(s.groups.Find(g => g.id == arg0), false);
        }

        public BarrelGroupDTO locateBarrelGroupWithAssets(int arg0)
        {
            return group(s.groups.Find(g => g.id == arg0), true);
        }

        public AssetAssocDTO[] getAssetIdAssocForVBG(int arg0)
        {
            BarrelGroupDTO g = s.groups.Find(x => x.id == arg0);
            return g == null ? new AssetAssocDTO[0] : members(g).Select(assoc).ToArray();
        }

        /// <summary>
        /// Gives the group's barrels their asset ids and puts them and the group at the locations;
        /// answers one line per barrel.
        /// </summary>
        public string[] loadupVBG(int arg0, StackCoordDTO[] arg1, AssetAssocDTO[] arg2)
        {
            BarrelGroupDTO g = s.groups.Find(x => x.id == arg0);
            if (g == null)
            {
                throw new ArgumentException("No group with id " + arg0);
            }
            string[] where = (arg1 ?? new StackCoordDTO[0]).Select(text).Where(t => t != null).ToArray();
            List<string> lines = new List<string>();
            foreach (AssetAssocDTO a in arg2 ?? new AssetAssocDTO[0])
            {
                BarrelDTO b = members(g).Find(x => x.name == a.code);
                if (b == null)
                {
                    lines.Add(a.code + ": not in group " + g.name);
                    continue;
                }
                try
                {
                    setAsset(b, a.assetId);
                    lines.Add(b.name + ": asset " + a.assetId);
                }
                catch (ArgumentException e)
                {
                    lines.Add(b.name + ": " + e.Message);
                }
            }
            if (where.Length > 0)
            {
                placeGroup(g, where);
            }
            return lines.ToArray();
        }

        public VerifyAssetResponse verifyBarrelForJob(int arg0, string arg1, string arg2, string arg3)
        {
            return verify(arg1, false);
        }

        public VerifyAssetResponse verifyBarrelForReactivateJob(int arg0, string arg1, string arg2, string arg3)
        {
            return verify(arg1, true);
        }

        public void submitJobInfo(JobInfoDTO arg0)
        {
            JobDTO j = s.jobs.Find(x => x.id == arg0.jobId);
            if (j == null)
            {
                throw new ArgumentException("No job with id " + arg0.jobId);
            }
            s.jobInfos.Add(arg0);
            j.completed = true;
            j.actionable = false;
            j.state = "CMP";
            s.touch("JB", j.id);
            Console.WriteLine("job {0} ({1}) completed: {2}", j.id, j.type, arg0.note);
        }

        public void addTastingNote(TastingNoteDTO arg0)
        {
            if (!s.wines.Exists(w => w.id == arg0.wineId))
            {
                throw new ArgumentException("No wine with id " + arg0.wineId);
            }
            s.notes.Add(arg0);
            Console.WriteLine("tasting note for wine {0}: {1}", arg0.wineId, arg0.note);
        }

        /// <summary>
        /// Page arg1 (from 1) of the barrels, groups, jobs and wines changed since arg0 (all when
        /// it is empty); the first page also carries the storage areas and attributes.
        /// </summary>
        public SyncDataDTO syncData(string arg0, int arg1)
        {
            DateTime since = string.IsNullOrEmpty(arg0) ? DateTime.MinValue : DateTime.ParseExact(arg0, DateFormat, CultureInfo.InvariantCulture);
            int page = Math.Max(arg1, 1);
            List<object> all = new List<object>();
            all.AddRange(s.barrels.Where(x => s.changedSince("BA", x.id, since)).Select(withJobs));
            all.AddRange(s.groups.Where(x => s.changedSince("BG", x.id, since)).Select(x => group(x, true)));
            all.AddRange(s.jobs.Where(x => s.changedSince("JB", x.id, since)));
            all.AddRange(s.wines.Where(x => s.changedSince("WB", x.id, since)).Select(withJobs));
            List<object> items = all.Skip((page - 1) * PageSize).Take(PageSize).ToList();
            SyncDataDTO r = new SyncDataDTO { pageNumber = page, lastPage = page * PageSize >= all.Count, syncDate = DateTime.Now.ToString(DateFormat) };
            r.barrels = items.OfType<BarrelDTO>().ToArray();
            r.groups = items.OfType<BarrelGroupDTO>().ToArray();
            r.jobs = items.OfType<JobDTO>().ToArray();
            r.wines = items.OfType<WineDTO>().ToArray();
            if (page == 1)
            {
                r.storageAreas = getStorageAreas();
                r.attributes = getBarrelAttributes();
            }
            return r;
        }

        private BarrelDTO byAsset(string assetId)
        {
            return string.IsNullOrEmpty(assetId) ? null : s.barrels.Find(b => b.assetId == assetId);
        }

        private List<BarrelDTO> members(BarrelGroupDTO g)
        {
            return s.barrels.FindAll(b => b.group != null && b.group.id == g.id);
        }

        private void setAsset(BarrelDTO b, string assetId)
        {
            BarrelDTO other = byAsset(assetId);
            if (other != null && other != b)
            {
                throw new ArgumentException("Asset id " + assetId + " is already on barrel " + other.name);
            }
            b.assetId = assetId;
            s.touch("BA", b.id);
        }

        private void placeGroup(BarrelGroupDTO g, string[] where)
        {
            g.locations = where;
            g.locationText = string.Join("; ", where);
            s.touch("BG", g.id);
            foreach (BarrelDTO b in members(g))
            {
                b.location = where[0];
                s.touch("BA", b.id);
            }
        }

        private VerifyAssetResponse verify(string assetId, bool reactivate)
        {
            BarrelDTO b = byAsset(assetId);
            VerifyAssetResponse r = new VerifyAssetResponse();
            if (b == null)
            {
                return r;
            }
            if (b.inactive)
            {
                if (!reactivate)
                {
                    throw new ArgumentException("Inactive Barrel " + b.name + " can only be used by a reactivation job");
                }
                r.warnings = new string[] { "Inactive Barrel " + b.name + " will be reactivated" };
            }
            r.name = b.name;
            return r;
        }

        private JobDTO[] todays(string type, int id)
        {
            string today = DateTime.Today.ToString("yyyy-MM-dd");
            return s.jobs.Where(j => datePart(j.scheduledDate) == today && j.taskResources != null && j.taskResources.Any(t => t.type == type && t.id == id)).ToArray();
        }

        private BarrelDTO withJobs(BarrelDTO b)
        {
            if (b != null)
            {
                b.todaysJobs = todays("BA", b.id).Count(j => !j.completed);
            }
            return b;
        }

        private WineDTO withJobs(WineDTO w)
        {
            if (w != null)
            {
                w.todaysJobs = todays("WB", w.id).Count(j => !j.completed);
            }
            return w;
        }

        private BarrelGroupDTO group(BarrelGroupDTO g, bool withAssets)
        {
            if (g != null)
            {
                List<BarrelDTO> bs = members(g);
                g.noOfBarrels = bs.Count;
                g.assetAssoc = withAssets ? bs.Select(assoc).ToArray() : null;
                g.todaysJobs = todays("BG", g.id).Count(j => !j.completed);
            }
            return g;
        }

        private string wineName(int id)
        {
            WineDTO w = s.wines.Find(x => x.id == id);
            return w != null ? w.name : null;
        }

        private void limit(SearchResponse r, int count, string what)
        {
            r.limited = count > SearchCap;
            if (r.limited)
            {
                r.message = string.Format("Showing the first {0} of {1} {2}; narrow the search", SearchCap, count, what);
            }
        }

        /// <summary>
        /// "North 3 B 2": the area's name, then aisle, stack, stop stack and position where given;
        /// null when there is nothing.
        /// </summary>
        private string text(CoordDTO c)
        {
            if (c == null)
            {
                return null;
            }
            CodedDTO area = s.storageAreas.Find(a => a.id == c.storageArea);
            StackCoordDTO sc = c as StackCoordDTO;
            string[] parts = { area != null ? area.name : c.storageAreaName, c.aisle, c.stack, sc != null ? sc.stopStack : null, c.position != null ? c.position.ToString() : null };
            string t = string.Join(" ", parts.Where(p => !string.IsNullOrEmpty(p)));
            return t.Length == 0 ? null : t;
        }

        private static bool has(string value, string part)
        {
            return string.IsNullOrEmpty(part) || (value != null && value.IndexOf(part, StringComparison.OrdinalIgnoreCase) >= 0);
        }

        private static string datePart(string date)
        {
            return date != null && date.Length > 10 ? date.Substring(0, 10) : date;
        }

        private static TypedBaseDTO typed(string type, BaseDTO o)
        {
            return new TypedBaseDTO { type = type, id = o.id, name = o.name, description = o.description, inactive = o.inactive };
        }

        private static AssetAssocDTO assoc(BarrelDTO b)
        {
            return new AssetAssocDTO { assetId = b.assetId, code = b.name };
        }

        private static T clone<T>(T o)
        {
            XmlSerializer xs = new XmlSerializer(typeof(T));
            MemoryStream ms = new MemoryStream();
            xs.Serialize(ms, o);
            ms.Position = 0;
            return (T)xs.Deserialize(ms);
        }
    }
}
