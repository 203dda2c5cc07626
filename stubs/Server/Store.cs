// Stand-in for the hospital's platform server (the real server can't be had and is not rebuilt): its data. The data
// file holds the apps, users, patients and records (answers keyed by the service operation and matched on the call's
// parameters); what the app posts is kept in memory so that later calls return it. Exchange objects and collections
// are built with the project's own ExchangeObjectCreator.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text.Json;
using System.Text.RegularExpressions;
using System.Xml.Linq;
using ZenreNor.PlatformServices.Shared;
using ZenreNor.PlatformServices.Shared.Protocol;
using ZenreNor.PlatformServices.Shared.Protocol.Filters;
using ZenreNor.PlatformServices.Shared.Utilities;

namespace ZenreNor.Server
{
    /// <summary>An object of the data file: class id, id and fields, as plain as JSON allows.</summary>
    internal sealed class ObjectSpec
    {
        public string ClassId { get; set; }
        public string Id { get; set; }

        /// <summary>Fields by their exchange name ("field:Name" for a plain "Name", "CLASS:Field" as written).</summary>
        public Dictionary<string, FieldSpec> Fields { get; } = new Dictionary<string, FieldSpec>(StringComparer.Ordinal);

        /// <summary>The names of the object's enabled exchange commands ("commands" in the data file).</summary>
        public List<string> Commands { get; } = new List<string>();

        /// <summary>The calls' "$new"s (space-separated) that added to nested lists of this stored object: laid over a record's object, those lists keep its items too (see Merge).</summary>
        public string Fresh { get; set; }

        /// <summary>A plain field's text, for searching.</summary>
        public string Text(string field) => Fields.TryGetValue(Store.FieldName(field), out var value) ? Convert.ToString(value.Value, CultureInfo.InvariantCulture) : null;

        /// <summary>This object with the fields of another laid over it; a nested list that gives an item whose id a call's "$new" made (<paramref name="fresh"/>, one or more) keeps its earlier items too.</summary>
        public ObjectSpec Merge(ObjectSpec over, string fresh = null)
        {
            var merged = new ObjectSpec { ClassId = ClassId, Id = Id };
            merged.Commands.AddRange(Commands);
            foreach (var field in Fields)
            {
                merged.Fields[field.Key] = field.Value;
            }

            foreach (var field in over.Fields)
            {
                // A posted value keeps what the data file says of its field (editable, required, valid).
                // A nested object of the same id (an item of a nested list too) takes the fields laid over it and keeps its others.
                // A nested list that gives an item of a fresh id, or an item whose nested list does (a registration's balance item, in its component),
                // is added to: its earlier items stay before the new ones; so are the other lists of that object (a group's scores, beside its added report).
                bool Fresh(ObjectSpec o) => Regex.IsMatch(o.Id ?? "", @"\b(" + string.Join("|", fresh.Split(' ').Select(Regex.Escape)) + @")\b") || o.Fields.Values.Any(f => f.Collection?.Any(Fresh) == true);
                var added = fresh != null && field.Value.Collection != null && over.Fields.Values.Any(f => f.Collection?.Any(Fresh) == true);
                merged.Fields[field.Key] = !Fields.TryGetValue(field.Key, out var earlier) ? field.Value : new FieldSpec
                {
                    Type = field.Value.Type, Value = field.Value.Value,
                    Collection = earlier.Collection == null ? field.Value.Collection : added
                        ? earlier.Collection.Select(e => field.Value.Collection.FirstOrDefault(o => o.Id == e.Id && o.Id != "") is ObjectSpec o ? e.Merge(o, fresh) : e)
                            .Concat(field.Value.Collection.Where(o => !earlier.Collection.Any(e => e.Id == o.Id))).ToList()
                        : field.Value.Collection?.Select(o => earlier.Collection.FirstOrDefault(e => e.Id == o.Id && o.Id != "")?.Merge(o, fresh) ?? o).ToList(),
                    Object = earlier.Object != null && field.Value.Object != null && earlier.Object.Id == field.Value.Object.Id && field.Value.Object.Id != "" ? earlier.Object.Merge(field.Value.Object, fresh) : field.Value.Object,
                    Editable = field.Value.Editable || earlier.Editable, Required = field.Value.Required ?? earlier.Required, Valid = field.Value.Valid ?? earlier.Valid,
                };
            }

            return merged;
        }
    }

    /// <summary>A field value: its exchange type and value, or a nested object or collection.</summary>
    internal sealed class FieldSpec
    {
        public ExchangeFieldValueType Type { get; set; }
        public object Value { get; set; }
        public ObjectSpec Object { get; set; }
        public List<ObjectSpec> Collection { get; set; }

        /// <summary>Whether the client may edit the field ("editable"; without it a field is read-only), must fill it ("required") and whether its value is valid ("valid").</summary>
        public bool Editable { get; set; }
        public bool? Required { get; set; }
        public bool? Valid { get; set; }
    }

    /// <summary>A user of the data file.</summary>
    internal sealed class DataUser
    {
        public string Name { get; set; }
        public string Password { get; set; }
        public string DisplayName { get; set; }
        public string UserCode { get; set; }
        public string EnrollmentId { get; set; }
        public string AccessCode { get; set; }
        public List<string> Roles { get; } = new List<string>();
        public List<ObjectSpec> LogOnGroups { get; } = new List<ObjectSpec>();
        public List<ObjectSpec> ContextFilterRoles { get; } = new List<ObjectSpec>();

        /// <summary>The Azure tenant of the user's enrollment (tenantId, clientId, resource), or null.</summary>
        public JsonElement? Tenant { get; set; }

        /// <summary>The patient the user chose or called for last (a patient token's): what the user's calls without a patient see posted.</summary>
        public string CurrentPatient { get; set; }

        /// <summary>The patients the user chose (a patient token's), the last first: the user's recent patients.</summary>
        public List<string> RecentPatients { get; } = new List<string>();
    }

    /// <summary>A record: the answer of an operation for calls whose parameters match.</summary>
    internal sealed class Record
    {
        public int Number { get; set; }
        public string Operation { get; set; }
        public Dictionary<string, string> Match { get; } = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
        public string ClassId { get; set; }
        /// <summary>The data template that the answer's objects carry (the creator gives them "Custom").</summary>
        public string DataTemplate { get; set; }
        /// <summary>The view (uri) that the answer's objects name (the creator gives them "~client", a view without definition).</summary>
        public string View { get; set; }
        public JsonElement? Result { get; set; }

        /// <summary>"deletes": the object that the call's first reference names (not a reason it gives) is gone from later answers of its class.</summary>
        public bool Deletes { get; set; }

        /// <summary>"deletes": {object} or [objects]: the objects gone from later answers of their class (e.g. an item that the call names by its parent and content).</summary>
        public JsonElement? Deleted { get; set; }

        /// <summary>"stores": the record's object is kept as if posted, so that it comes back in later answers of its class.</summary>
        public bool Stores { get; set; }

        /// <summary>"stores": {object} or [objects]: the objects kept besides the answer (e.g. the group that holds what the call changed).</summary>
        public JsonElement? Kept { get; set; }
    }

    /// <summary>
    /// The data file and what the app posted. Answers every operation that the security token service does not: the
    /// most specific matching record, else the user's and patients' lists for the operations that ask for them, else
    /// an empty answer; objects that the app posted are stored and come back in later answers of their class.
    /// </summary>
    internal sealed class Store
    {
        private static readonly Regex DatePattern = new Regex(@"^\d{4}-\d{2}-\d{2}(T\d{2}:\d{2}(:\d{2}(\.\d+)?)?(Z|[+-]\d{2}:\d{2})?)?$");
        private readonly List<Record> _records = new List<Record>();
        private readonly List<(string PatientId, ObjectSpec Object)> _posted = new List<(string, ObjectSpec)>();
        private int _postedCount;
        private readonly List<string> _deleted = new List<string>();
        private readonly Dictionary<string, object> _settings = new Dictionary<string, object>();
        private readonly Dictionary<string, string> _answeredFor = new Dictionary<string, string>();
        private readonly HashSet<string> _shared = new HashSet<string>();
        private readonly Dictionary<string, ObjectSpec> _answered = new Dictionary<string, ObjectSpec>();
        private readonly Dictionary<string, ObjectSpec> _everAnswered = new Dictionary<string, ObjectSpec>();
        /// <summary>The object that an object answer last nested each object in (class|id), as answered: "$name.Parent.Field" (see Answer).</summary>
        private readonly Dictionary<string, ObjectSpec> _parents = new Dictionary<string, ObjectSpec>();

        /// <summary>The mark of a list item that a record writes per item of a posted list (see Each).</summary>
        private static readonly string EachMark = FieldName("$each");

        public List<string> AppIds { get; } = new List<string>();
        public List<DataUser> Users { get; } = new List<DataUser>();
        public List<ObjectSpec> Patients { get; } = new List<ObjectSpec>();
        public string Institution { get; private set; }
        public JsonElement? Environment { get; private set; }

        #region Loading

        /// <summary>
        /// The data file's dates, written as of its "date", moved by as many days as today lies past it; dates more
        /// than a year away from it (birth dates, old records) stay. A date that a text writes as "13 dec 2026" (Dutch
        /// month abbreviations: a report header's) moves too, written the same way.
        /// </summary>
        private static string MovedDates(string text)
        {
            var dated = Regex.Match(text, "\"date\":\\s*\"(\\d{4}-\\d{2}-\\d{2})\"");
            if (!dated.Success)
            {
                return text;
            }

            var dataDate = DateTime.ParseExact(dated.Groups[1].Value, "yyyy-MM-dd", CultureInfo.InvariantCulture);
            int days = (DateTime.Today - dataDate).Days;
            DateTime Moved(DateTime date) => Math.Abs((date - dataDate).TotalDays) > 366 ? date : date.AddDays(days);
            var months = "jan feb mrt apr mei jun jul aug sep okt nov dec".Split(' ');
            text = Regex.Replace(text, @"(?<=["".])\d{4}-\d{2}-\d{2}", m => m.Index == dated.Groups[1].Index ? m.Value
                : Moved(DateTime.ParseExact(m.Value, "yyyy-MM-dd", CultureInfo.InvariantCulture)).ToString("yyyy-MM-dd", CultureInfo.InvariantCulture));
            return Regex.Replace(text, @"\b(\d{1,2}) (" + string.Join("|", months) + @") (\d{4})\b", m =>
            {
                var date = Moved(new DateTime(int.Parse(m.Groups[3].Value), Array.IndexOf(months, m.Groups[2].Value) + 1, int.Parse(m.Groups[1].Value)));
                return date.Day + " " + months[date.Month - 1] + " " + date.Year;
            });
        }

        /// <summary>Reads the data file (its format is in the README).</summary>
        public static Store Load(string path)
        {
            var store = new Store();
            using (var document = JsonDocument.Parse(MovedDates(File.ReadAllText(path)), new JsonDocumentOptions { CommentHandling = JsonCommentHandling.Skip, AllowTrailingCommas = true }))
            {
                var root = document.RootElement.Clone();
                store.Institution = Str(root, "institution") ?? "Stand-in hospital";
                store.Environment = root.TryGetProperty("environment", out var environment) ? environment : (JsonElement?)null;
                store.AppIds.AddRange(Items(root, "apps").Select(a => a.GetString()));
                foreach (var u in Items(root, "users"))
                {
                    var user = new DataUser
                    {
                        Name = Str(u, "name"),
                        Password = Str(u, "password"),
                        DisplayName = Str(u, "displayName"),
                        UserCode = Str(u, "userCode"),
                        EnrollmentId = Str(u, "enrollmentId"),
                        AccessCode = Str(u, "accessCode"),
                        Tenant = u.TryGetProperty("tenant", out var tenant) ? tenant : (JsonElement?)null
                    };
                    user.Roles.AddRange(Items(u, "roles").Select(r => r.GetString()));
                    user.LogOnGroups.AddRange(Items(u, "logOnGroups").Select(g => ToObject(g, null)));
                    user.ContextFilterRoles.AddRange(Items(u, "contextFilterRoles").Select(r => ToObject(r, null)));
                    user.RecentPatients.AddRange(Items(u, "recentPatients").Select(r => r.GetString()));
                    store.Users.Add(user);
                }

                store.Patients.AddRange(Items(root, "patients").Select(p => ToObject(p, null)));
                foreach (var r in Items(root, "records"))
                {
                    var record = new Record
                    {
                        Number = store._records.Count + 1,
                        Operation = Str(r, "operation"),
                        ClassId = Str(r, "classId"),
                        DataTemplate = Str(r, "dataTemplate"),
                        View = Str(r, "view"),
                        Result = r.TryGetProperty("result", out var result) ? result : (JsonElement?)null,
                        Deletes = r.TryGetProperty("deletes", out var deletes) && deletes.ValueKind == JsonValueKind.True,
                        Stores = r.TryGetProperty("stores", out var stores) && stores.ValueKind == JsonValueKind.True,
                        Kept = stores.ValueKind == JsonValueKind.Object || stores.ValueKind == JsonValueKind.Array ? stores : (JsonElement?)null,
                        Deleted = deletes.ValueKind == JsonValueKind.Object || deletes.ValueKind == JsonValueKind.Array ? deletes : (JsonElement?)null
                    };
                    if (r.TryGetProperty("match", out var match))
                    {
                        foreach (var m in match.EnumerateObject())
                        {
                            record.Match[m.Name] = m.Value.ValueKind == JsonValueKind.String ? m.Value.GetString() : m.Value.GetRawText();
                        }
                    }

                    store._records.Add(record);
                }
            }

            return store;
        }

        /// <summary>The operations that the records name.</summary>
        public IEnumerable<string> RecordOperations => _records.Select(r => r.Operation).Distinct();

        public DataUser FindUser(string name) => Users.FirstOrDefault(u => string.Equals(u.Name, name, StringComparison.OrdinalIgnoreCase));

        /// <summary>Whether a CanSelectPatient record answers EmergencyAccessRequired for the patient.</summary>
        public bool NeedsEmergencyProcedure(string patientId) => _records.Any(r => r.Operation == "IPatientService/CanSelectPatient"
            && r.Match.TryGetValue("patientId", out var id) && id == patientId && r.Result?.ToString() == "EmergencyAccessRequired");

        private static string Str(JsonElement e, string name) => e.TryGetProperty(name, out var v) && v.ValueKind != JsonValueKind.Null ? (v.ValueKind == JsonValueKind.String ? v.GetString() : v.GetRawText()) : null;

        private static IEnumerable<JsonElement> Items(JsonElement e, string name) => e.TryGetProperty(name, out var v) && v.ValueKind == JsonValueKind.Array ? v.EnumerateArray() : Enumerable.Empty<JsonElement>();

        /// <summary>The exchange name of a field: "Name" is looked up by the client as "field:Name".</summary>
        public static string FieldName(string name) => name.IndexOf(':') > 0 ? name : "field:" + name.TrimStart(':');

        /// <summary>
        /// A JSON object as an exchange object: "id" and "classId" are the reference, every other property a field.
        /// A string that reads as a date is a DateTime (Date without a time), a whole number an Integer, a number a
        /// Float, true/false a Boolean; {"type": "Memo", "value": ...} names the type; an object with an "id" is a
        /// nested object and an array of them a collection (class id: its "classId", else the field name less "_COLL").
        /// </summary>
        public static ObjectSpec ToObject(JsonElement e, string classId)
        {
            var spec = new ObjectSpec { ClassId = Str(e, "classId") ?? classId, Id = Str(e, "id") ?? "" };
            spec.Commands.AddRange(Items(e, "commands").Select(c => c.GetString()));
            foreach (var property in e.EnumerateObject().Where(p => p.Name != "id" && p.Name != "classId" && p.Name != "commands"))
            {
                var field = ToField(property.Name, property.Value);
                if (field != null)
                {
                    spec.Fields[FieldName(property.Name)] = field;
                }
            }

            return spec;
        }

        /// <summary>
        /// The JSON of a record's result with each {"$object": {...}} written as the exchange object it describes (see
        /// ToObject), and each {"$collection": [...]} as the exchange collection of those objects, so that data contracts
        /// holding exchange objects can be given in the data file's own form; the posted objects are laid over them (see Over).
        /// </summary>
        private string Exchanged(JsonElement e, List<ObjectSpec> posted, List<ObjectSpec> like = null)
        {
            switch (e.ValueKind)
            {
                case JsonValueKind.Object when e.TryGetProperty("$object", out var o):
                    return new CSDefaultJsonSerializer().Serialize(BuildObject(Over(ToObject(o, null), posted)), typeof(ExchangeObject));
                case JsonValueKind.Object when e.TryGetProperty("$collection", out var c):
                    var items = c.EnumerateArray().Select(item => ToObject(item, null)).ToList();
                    var listed = items.Select(item => Over(item, posted)).Concat(Joining(null, items.Count > 0 ? items : like ?? items, posted)).ToList();
                    if (e.TryGetProperty("$max", out var max))
                    {
                        // {"$max": "Field", "$collection": [...]}: the field's largest value among the objects that the collection answers (the latest measurement's time); over none, its "$none" if given (the empty date).
                        var value = listed.Select(o => o.Fields.TryGetValue(FieldName(max.GetString()), out var f) ? f.Value : null).Where(v => v != null).Max();
                        return value == null && e.TryGetProperty("$none", out var none) ? none.GetRawText() : JsonSerializer.Serialize(value is DateTime at ? at.ToString("yyyy-MM-ddTHH:mm:ss", CultureInfo.InvariantCulture) : value);
                    }

                    return new CSDefaultJsonSerializer().Serialize(BuildCollection(null, listed), typeof(ExchangeCollection));
                case JsonValueKind.Object:
                    return "{" + string.Join(",", e.EnumerateObject().Select(p => JsonSerializer.Serialize(p.Name) + ":" + Exchanged(p.Value, posted))) + "}";
                case JsonValueKind.Array:
                    return "[" + string.Join(",", e.EnumerateArray().Select(item => Exchanged(item, posted))) + "]";
                default:
                    return e.GetRawText();
            }
        }

        private static FieldSpec ToField(string name, JsonElement v)
        {
            var nestedClass = Regex.Replace(name.Substring(name.IndexOf(':') + 1), "_COLL$", "");
            switch (v.ValueKind)
            {
                case JsonValueKind.String:
                    var text = v.GetString();
                    if (DatePattern.IsMatch(text) && DateTime.TryParse(text, CultureInfo.InvariantCulture, DateTimeStyles.RoundtripKind, out var date))
                    {
                        return new FieldSpec { Type = text.Length == 10 ? ExchangeFieldValueType.Date : ExchangeFieldValueType.DateTime, Value = date };
                    }

                    return new FieldSpec { Type = ExchangeFieldValueType.String, Value = text };
                case JsonValueKind.Number:
                    return v.TryGetInt32(out int number)
                        ? new FieldSpec { Type = ExchangeFieldValueType.Integer, Value = number }
                        : new FieldSpec { Type = ExchangeFieldValueType.Float, Value = v.GetDouble() };
                case JsonValueKind.True:
                case JsonValueKind.False:
                    return new FieldSpec { Type = ExchangeFieldValueType.Boolean, Value = v.GetBoolean() };
                case JsonValueKind.Array:
                    return new FieldSpec { Type = ExchangeFieldValueType.Collection, Collection = v.EnumerateArray().Select(o => ToObject(o, nestedClass)).ToList() };
                case JsonValueKind.Object:
                    if (v.TryGetProperty("sum", out var sum) && !v.TryGetProperty("id", out _))
                    {
                        // A computed field (see Sum): worked out when the answer is built, as its "type" says (a text without one).
                        return new FieldSpec { Type = v.TryGetProperty("type", out var sumType) ? Enum.Parse<ExchangeFieldValueType>(sumType.GetString(), true) : ExchangeFieldValueType.String, Value = new Sum(sum, Str(v, "format")) };
                    }

                    if (v.TryGetProperty("type", out var type) && v.TryGetProperty("value", out var value) && !v.TryGetProperty("id", out _))
                    {
                        // A null value stays null: the value of the types that carry none (Alpha, EmptyDateTime, Lookup...); an empty one
                        // stays empty: none, but a text's "" (a quantity emptied with "-").
                        var typed = value.ValueKind == JsonValueKind.Null ? new FieldSpec() : ToField(name, value);
                        var exchangeType = Enum.Parse<ExchangeFieldValueType>(type.GetString(), true);
                        bool empty = "".Equals(typed.Value) && exchangeType != ExchangeFieldValueType.String && exchangeType != ExchangeFieldValueType.Memo;
                        typed.Value = typed.Value == null || empty ? null : ConvertValue(typed.Value, exchangeType);
                        typed.Type = exchangeType;
                        typed.Editable = v.TryGetProperty("editable", out var editable) && editable.GetBoolean();
                        typed.Required = v.TryGetProperty("required", out var required) ? required.GetBoolean() : (bool?)null;
                        typed.Valid = v.TryGetProperty("valid", out var valid) ? valid.GetBoolean() : (bool?)null;
                        return typed;
                    }

                    return new FieldSpec { Type = ExchangeFieldValueType.Object, Object = ToObject(v, nestedClass) };
                default:
                    return null;
            }
        }

        /// <summary>A value in the CLR type that an exchange field of the given type holds.</summary>
        private static object ConvertValue(object value, ExchangeFieldValueType type)
        {
            switch (type)
            {
                case ExchangeFieldValueType.Integer: return Convert.ToInt32(value, CultureInfo.InvariantCulture);
                case ExchangeFieldValueType.Integer64:
                case ExchangeFieldValueType.LongInteger: return Convert.ToInt64(value, CultureInfo.InvariantCulture);
                case ExchangeFieldValueType.Float:
                case ExchangeFieldValueType.Currency:
                case ExchangeFieldValueType.Amount: return Convert.ToDouble(value, CultureInfo.InvariantCulture);
                case ExchangeFieldValueType.Boolean: return Convert.ToBoolean(value, CultureInfo.InvariantCulture);
                case ExchangeFieldValueType.Date:
                case ExchangeFieldValueType.DateTime:
                case ExchangeFieldValueType.Time: return value is DateTime ? value : DateTime.Parse(Convert.ToString(value, CultureInfo.InvariantCulture), CultureInfo.InvariantCulture);
                case ExchangeFieldValueType.Image: return new HiXImageValue(Convert.FromBase64String(Convert.ToString(value, CultureInfo.InvariantCulture)));
                case ExchangeFieldValueType.Blob: return Convert.FromBase64String(Convert.ToString(value, CultureInfo.InvariantCulture));
                default: return value is string ? value : Convert.ToString(value, CultureInfo.InvariantCulture);
            }
        }

        #endregion

        #region Answering

        /// <summary>The answer to a call of the given session (null: an unauthenticated call).</summary>
        public object Answer(Request request, TokenSession session)
        {
            var operation = request.Operation;
            var returnType = operation.Info.ReturnType;
            if (session?.PatientId != null && session.User != null)
            {
                // A call on a patient's token makes its patient the user's current one, as choosing the patient does.
                session.User.CurrentPatient = session.PatientId;
            }

            var values = Flatten(request, session);
            // The records that ask the same as the call but for another patient (their match less the patient).
            IEnumerable<Record> Alike() => _records.Where(r => (r.Operation == operation.Key || r.Operation == operation.Info.Action) && r.Result != null
                                                               && r.Match.Where(m => m.Key != "$patient").All(m => Matches(m.Value, values.TryGetValue(m.Key, out var actual) ? actual : null)));
            var name = operation.Key.Split('/');
            _reading = name[1].StartsWith("Get", StringComparison.Ordinal) ? request : null;
            var setting = session?.User?.Name + "|" + name[0] + "|" + name[1].Substring(3);
            if (name[1].StartsWith("Set", StringComparison.Ordinal) && request.Arguments.Count == 1 && !(request.Arguments.Values.Single() is PostValues))
            {
                // A Set... call without PostValues keeps its value for the user (a profile); the Get... of that name answers it.
                _settings[setting] = request.Arguments.Values.Single();
            }
            else if (name[1].StartsWith("Get", StringComparison.Ordinal) && _settings.TryGetValue(setting, out var kept) && returnType.IsInstanceOfType(kept))
            {
                Console.WriteLine("  " + session + ": the value that " + name[0] + "/Set" + name[1].Substring(3) + " kept");
                return kept;
            }

            var reader = session?.PatientId ?? NamedPatient(request) ?? session?.User?.CurrentPatient;
            foreach (var (argument, reference) in NamedReferences(request))
            {
                // A reference names the fields stored for its object too ("$prescription.Schema.DosageAmount": what an earlier call set on a draft),
                // laid over what the service's lists say of it ("$subagendaId.Naam": the sub-agenda's name); a collection reference's item by its
                // index ("prescriptionIds.0.TotNaderOrdeGestopt": the state that an earlier toggle stored).
                var id = string.Join(",", reference.ObjectIds ?? new string[0]);
                var stored = Visible(reader).FirstOrDefault(o => o.ClassId == reference.ClassId && o.Id == id);
                FlattenStored(values, argument, Known(name[0], reference.ClassId, stored ?? new ObjectSpec { ClassId = reference.ClassId, Id = id }));
            }

            // "$issuedDish.Dish.Parent.Quantity": a field of the object that the last object answer nested the named one in (a dish's input dish in the menu shown).
            foreach (var reference in Named(request, values).Where(n => _parents.ContainsKey(n.Key)))
            {
                FlattenStored(values, reference.Name + ".Parent", _parents[reference.Key]);
            }

            // "$patient.Schrijfnaam": a field of the caller's patient (a new appointment's agenda slot names its patient).
            FlattenStored(values, "$patient", Patients.FirstOrDefault(p => p.Id == values["$patient"]) ?? new ObjectSpec());

            // A record that stores and matches the caller's patient keeps what it stores for that patient (a prescription draft, whose calls name none).
            var record = Find(request, values);
            var patient = Owner(request, session) ?? (record != null && (record.Stores || record.Kept != null) && record.Match.ContainsKey("$patient") ? values["$patient"] : null);
            var posted = Post(request, session, patient);

            var classId = record?.ClassId ?? operation.ResultClassId;
            // A result's "$name" reads the fields of the object that a reference names as the stand-in last answered it too (a field that
            // the last answer lacks, as an earlier one gave it: a meal moment's time): an item of a collection reference
            // ("$dishes.0.Description") or a reference in a parameter object ("$issuedDish.Dish.Description", a menu's dish).
            var named = new Dictionary<string, string>(values, StringComparer.OrdinalIgnoreCase);
            foreach (var reference in Named(request, values).Where(n => _everAnswered.ContainsKey(n.Key)))
            {
                FlattenStored(named, reference.Name, _everAnswered[reference.Key]);
            }

            // "$new" is a fresh id (new-N) for each call, the same in its answer and what it stores (each saved document one of its own).
            if (record != null && new[] { record.Result, record.Kept }.Any(e => e != null && Regex.IsMatch(e.Value.GetRawText(), @"\$new\b")))
            {
                named["new"] = "new-" + (++_postedCount);
            }

            // "$now" is the time of the call ("$now.Date" its day): a new object that its call posts no time for is dated now.
            Flatten(named, "now", DateTime.Now);

            var recordResult = record?.Result == null ? null : WithValues(record.Result.Value, named);
            if (record?.Deletes == true)
            {
                _deleted.AddRange(request.Operation.Info.Parameters.Select(p => request[p.Name]).OfType<HiXObjectReference>().Where(r => !r.IsVoid).Take(1).Select(r => r.ClassId + "|" + string.Join(",", r.ObjectIds)));
            }

            if (record?.Kept != null)
            {
                var kept = WithValues(record.Kept.Value, named).Value;
                foreach (var item in kept.ValueKind == JsonValueKind.Array ? kept.EnumerateArray().ToList() : new List<JsonElement> { kept })
                {
                    // An object that names its patient in its own field (a new appointment's agenda slot), or of a class that a record answers to a call
                    // that runs without a patient (a searched term: the user's search history), is the user's: kept for no patient.
                    var spec = WithClass(ToObject(item, classId), classId);
                    Keep(spec, spec.Fields.ContainsKey(FieldName("Patient")) || _records.Any(r => r.ClassId == spec.ClassId && Operations.RunsWithoutPatient(r.Operation)) ? null : patient,
                         named.TryGetValue("new", out var fresh) ? fresh : null);
                }
            }

            if (record?.Deleted != null)
            {
                var deleted = WithValues(record.Deleted.Value, named).Value;
                _deleted.AddRange((deleted.ValueKind == JsonValueKind.Array ? deleted.EnumerateArray().ToList() : new List<JsonElement> { deleted })
                    .Select(item => WithClass(ToObject(item, classId), classId)).Select(o => o.ClassId + "|" + o.Id));
            }

            if (recordResult != null && !IsExchange(returnType))
            {
                Console.WriteLine("  " + session + ": record " + record.Number);
                // An empty $collection (another patient's) takes the posted objects that the $collections of the records that ask the same but for the patient would.
                var like = Alike().Where(r => r.Result.Value.ValueKind == JsonValueKind.Object && r.Result.Value.TryGetProperty("$collection", out _))
                    .SelectMany(r => r.Result.Value.GetProperty("$collection").EnumerateArray().Select(item => ToObject(item, null))).ToList();
                var answer = Exchanged(recordResult.Value, Visible(reader), like);
                // A value that the record's result does not give (a $max over nothing) is the type's default (the empty date).
                return answer == "null" && returnType.IsValueType ? Default(returnType, operation.Key) : new CSDefaultJsonSerializer().Deserialize(answer, returnType);
            }

            List<ObjectSpec> objects = recordResult != null ? Objects(recordResult.Value, classId) : BuiltIn(request, session, classId, values);
            objects?.ForEach(o => Answered(o, patient));
            if (patient == null)
            {
                // An answer's own object that a call without a patient reads (an agenda of the user's) is shared: a write that names it takes no patient from it.
                objects?.ForEach(o => _shared.Add(o.ClassId + "|" + o.Id));
            }

            if (posted == null && objects?.Count == 1 && record?.Stores == true)
            {
                // A write that makes an object of a draft (another object that the call names, posted or kept before) keeps the draft's
                // fields that its answer does not give; an object that the call names and answers itself takes the answer over what was kept of it.
                var stored = WithClass(objects[0], classId);
                var draft = References(request)
                    .Select(r => _posted.FirstOrDefault(p => p.PatientId == patient && p.Object.ClassId == r.ClassId && p.Object.Id == string.Join(",", r.ObjectIds)).Object)
                    .FirstOrDefault(o => o != null && (o.ClassId != stored.ClassId || o.Id != stored.Id));
                if (!References(request).Any(r => string.Join(",", r.ObjectIds) == stored.Id) && !Lists.Values.Any(lists => lists.Any(list => list.Any(o => o.ClassId == stored.ClassId && o.Id == stored.Id)))
                    && _posted.Any(p => p.PatientId == patient && p.Object.ClassId == stored.ClassId && p.Object.Id == stored.Id))
                {
                    // A new object (the call names none of its id, and no list of the data file holds it) whose id an earlier one has gets an id of its own.
                    stored = objects[0] = new ObjectSpec { ClassId = stored.ClassId, Id = "new-" + (++_postedCount) }.Merge(stored);
                }

                if (draft != null)
                {
                    var made = new ObjectSpec { ClassId = stored.ClassId, Id = stored.Id }.Merge(draft).Merge(stored);
                    made.Commands.AddRange(stored.Commands);
                    stored = made;
                }

                posted = Keep(stored, patient);
            }
            Console.WriteLine("  " + session + ": " + (record != null ? "record " + record.Number : objects != null ? "the data file's list" : "no record")
                              + (posted != null ? "; stored the posted " + posted.ClassId + " " + posted.Id : ""));
            if (objects == null && posted != null)
            {
                objects = new List<ObjectSpec> { posted };
            }

            if (returnType == typeof(ExchangeCollection) || typeof(IExchangeCollectionHolder).IsAssignableFrom(returnType))
            {
                // A list that the call asks of objects of its own class (an appointment's group or resources; the prescriptions that a stop names) gets no new posted objects.
                bool ofItsClass = References(request).Any(r => r.ClassId == classId);
                // A list without objects of its own (another patient's) takes the posted objects that the operation's records' lists would,
                // of the records that ask the same but for the patient (the same list of another patient).
                var like = objects?.Count > 0 ? null : Alike().SelectMany(r => Objects(r.Result.Value, r.ClassId ?? classId)).ToList();
                var listed = WithPosted(objects ?? new List<ObjectSpec>(), classId, session, reader, addNew: !ofItsClass, service: recordResult != null || like?.Count > 0 ? operation.Key.Split('/')[0] : null, like: like);
                // A list that no record answers takes no posted object that names a patient where its operation's records' lists name none and another list of its class names one (a booked agenda slot: no free slot of a sub-agenda without a record).
                var lists = Lists.GetValueOrDefault(name[0] + "|" + classId, new List<List<ObjectSpec>>()).ToLookup(l => _listOperations[l] == operation.Key);
                bool free = lists[true].Any() && !lists[true].Any(l => l.Any(NamesPatient)) && lists[false].Any(l => l.Any(NamesPatient));
                listed.RemoveAll(o => record == null && NamesPatient(o) && free);
                // Such a list (free slots) takes no object whose time (Tijd, for Duur minutes) meets the plan (StartTimePlan to EndTimePlan) that a stored object of its class naming a patient
                // holds in its Subagenda (a booked slot, by its appointment): a booked time leaves it, a moved or cancelled appointment's old time comes back.
                var all = _posted.Select(p => p.Object).ToList();
                var booked = all.Where(o => free && o.ClassId == classId && NamesPatient(o) && !o.Fields.Values.Any(f => f.Object != null && _deleted.Contains(f.Object.ClassId + "|" + f.Object.Id))).Select(o => Nested(o, all)).ToList();
                listed.RemoveAll(o => booked.Any(b => SortValue(b, FieldName("Subagenda")) == SortValue(o, FieldName("Subagenda")) && Timed(o, "Tijd") < Timed(b, "EndTimePlan")
                                                      && Timed(b, "StartTimePlan") < Timed(o, "Tijd")?.AddMinutes(Convert.ToDouble(o.Fields.GetValueOrDefault(FieldName("Duur"))?.Value ?? 0, CultureInfo.InvariantCulture))));
                // A list that a record answers for a search text (a matched parameter named search..., not "*": see below) takes no posted object without that text.
                listed.RemoveAll(o => objects?.Any(r => r.Id == o.Id) != true && record?.Match.Any(m => m.Key.StartsWith("search", StringComparison.OrdinalIgnoreCase) && m.Value != "*"
                                                                                    && !o.Fields.Values.Any(f => f.Value is string text && text.Contains(m.Value, StringComparison.OrdinalIgnoreCase))) == true);
                // A record that answers any search text ("*" for a parameter text or search...) lists only its objects that hold the typed text in a field that they show, not in a code (...ID, ...Id: a part's CategoryID);
                // of a text document (<?xml ...: a saved part's PartText), as the client shows it: its text content, not its markup; or in an item of a nested list (a nursing report group's
                // report), of which it keeps only the items that hold it.
                string typed = record?.Match.Where(m => m.Value == "*" && (m.Key == "text" || m.Key.StartsWith("search", StringComparison.OrdinalIgnoreCase))).Select(m => values.GetValueOrDefault(m.Key)).FirstOrDefault(t => t != null);
                bool Shows(ObjectSpec o) => o.Fields.Any(f => !f.Key.EndsWith("ID") && !f.Key.EndsWith("Id") && f.Value.Value is string text
                                                              && (text.TrimStart().StartsWith("<?xml") ? XElement.Parse(text).Value : text).Contains(typed, StringComparison.OrdinalIgnoreCase)
                                                              || f.Value.Collection?.Any(Shows) == true);
                ObjectSpec Shown(ObjectSpec o)
                {
                    var shown = new ObjectSpec { ClassId = o.ClassId, Id = o.Id };
                    foreach (var list in o.Fields.Where(f => f.Value.Collection?.Any(Shows) == true))
                    {
                        shown.Fields[list.Key] = new FieldSpec { Type = list.Value.Type, Collection = list.Value.Collection.Where(Shows).ToList() };
                    }

                    return o.Merge(shown);
                }

                listed = typed == null ? listed : listed.Where(Shows).Select(Shown).ToList();
                // A list that the call asks for an object that it names (a lab order's tests) takes no stored object that names another object of that class.
                var references = References(request).ToList();
                // Where the objects of the list's class that records store name objects of that class, a list no record answers (a placed order's answer pane) takes none that names none (another questionnaire's answer set); not so for the patient.
                var naming = _records.Where(r => record == null && r.Kept?.ValueKind == JsonValueKind.Object && r.Kept.Value.TryGetProperty("classId", out var kept) && kept.GetString() == classId)
                    .SelectMany(r => r.Kept.Value.EnumerateObject()).Select(f => f.Value.ValueKind == JsonValueKind.Object && f.Value.TryGetProperty("classId", out var named) ? named.GetString() : null)
                    .Where(c => references.Any(r => r.ClassId == c && !Patients.Any(p => p.Id == string.Join(",", r.ObjectIds)))).ToList();
                listed.RemoveAll(o => objects?.Any(r => r.Id == o.Id) != true && o.Fields.Values.Any(f => f.Object != null && references.Any(r => r.ClassId == f.Object.ClassId)
                                                                                                         && !references.Any(r => r.ClassId == f.Object.ClassId && string.Join(",", r.ObjectIds) == f.Object.Id)));
                listed.RemoveAll(o => objects?.Any(r => r.Id == o.Id) != true && naming.Any() && !o.Fields.Values.Any(f => f.Object != null && naming.Contains(f.Object.ClassId)));
                // A list item whose object in a field is deleted goes with it (the agenda slot of a cancelled appointment).
                listed.RemoveAll(o => o.Fields.Values.Any(f => f.Object != null && _deleted.Contains(f.Object.ClassId + "|" + f.Object.Id)));
                // A list that records ask per patient ($patient: a patient's menu holders) takes no stored object that names another patient (a holder saved for it, which the patient selection lists).
                listed.RemoveAll(o => objects?.Any(r => r.Id == o.Id) != true && NamesPatient(o) && SortValue(o, FieldName("Patient")) != values["$patient"]
                                      && _records.Any(r => (r.Operation == operation.Key || r.Operation == operation.Info.Action) && r.Match.ContainsKey("$patient")));
                // A list that the call asks with activeOnly true (the Dcr registrations) takes no object whose Actief is false (an attention saved inactive).
                listed.RemoveAll(o => values.TryGetValue("activeOnly", out var active) && active == "True" && SortValue(o, FieldName("Actief")) == "False");
                // A list that the call asks for a day (a date parameter named date: a patient's menu holders) takes no posted object whose Date (its own, else
                // that of an object in its fields: an agenda slot's appointment, moved by its edit) is another day, nor a record's object that a stored one moved (a stock slot's).
                string Day(ObjectSpec o) => new[] { o }.Concat(o.Fields.Values.Select(f => f.Object)).FirstOrDefault(n => n?.Fields.ContainsKey(FieldName("Date")) == true)?.Fields[FieldName("Date")].Value is DateTime at
                    ? at.ToString("yyyy-MM-dd", CultureInfo.InvariantCulture) : null;
                listed.RemoveAll(o => values.TryGetValue("date.Date", out var day) && Day(o) is string at && at != day && objects?.Any(r => r.Id == o.Id && Day(r) == at) != true);
                // A list that the call asks with filter conditions (FilterOptions: a condition's FieldPath, Operator and Value; a set's conditions joined by
                // its FilterType, And or Or) takes no object whose value at a condition's path fails it; an object without that path is not judged.
                listed.RemoveAll(o => values.Keys.FirstOrDefault(k => k.EndsWith("FilterOptions.FilterType", StringComparison.OrdinalIgnoreCase)) is string root
                                      && Holds(values, root.Substring(0, root.Length - ".FilterType".Length), o) == false);
                var collection = AsRecordSays(BuildCollection(classId, listed), record);
                return returnType == typeof(ExchangeCollection) ? collection : WithStatus(returnType, collection, recordResult);
            }

            if (returnType == typeof(ExchangeObject) || typeof(IExchangeObjectHolder).IsAssignableFrom(returnType))
            {
                var ids = request.Arguments.Values.OfType<HiXObjectReference>().Where(r => !r.IsVoid && (classId == null || r.ClassId == classId)).Select(r => string.Join(",", r.ObjectIds)).ToList();
                // A call that runs in the patient's context reads by id only what was posted for that patient (another patient's dose scanned on a patient's page is none).
                var all = WithPosted(objects ?? new List<ObjectSpec>(), classId, session, reader, request.Operation.PatientRequired ? null : ids);
                // A record's object answers the call (the one that the call names, where the record gives it); a stored object that the call names answers a call without one.
                var found = all.FirstOrDefault(o => ids.Contains(o.Id) && (objects?.Count > 0 != true || objects.Any(r => r.Id == o.Id))) ?? (objects?.Count > 0 ? all.FirstOrDefault() : posted);
                // A call that asks for a period (startDateTime, endDateTime: a balance's) gets no nested object whose own DateTime lies outside it (a fluid
                // registration's balance item of another day), nor one whose items all do (its component); the sums count what is left.
                if (found != null && values.TryGetValue("startDateTime", out var from) && values.TryGetValue("endDateTime", out var to))
                {
                    found = Within(found, DateTime.Parse(from, CultureInfo.InvariantCulture), DateTime.Parse(to, CultureInfo.InvariantCulture));
                }

                Parents(found);
                var result = found == null ? null : AsRecordSays(BuildObject(found), record);
                return returnType == typeof(ExchangeObject) ? result : WithStatus(returnType, result, recordResult);
            }

            return Default(returnType, operation.Key);
        }

        /// <summary>Whether the object meets the posted filter at <paramref name="at"/> (null: none of its conditions is judged, as the object has none of their fields); a path's "XID" is field XID, else field X's object's id.</summary>
        private static bool? Holds(Dictionary<string, string> values, string at, ObjectSpec spec)
        {
            if (values.TryGetValue(at + ".FieldPath", out var path))
            {
                string actual = null;
                foreach (var name in path.Split('.'))
                {
                    var field = spec?.Fields.GetValueOrDefault(FieldName(name)) ?? (name.EndsWith("ID", StringComparison.Ordinal) ? spec?.Fields.GetValueOrDefault(FieldName(name[..^2])) : null);
                    actual = field?.Value != null ? Convert.ToString(field.Value, CultureInfo.InvariantCulture) : field?.Object?.Id;
                    spec = field?.Object;
                }

                // A text condition that contains or equals its value (another one is not judged).
                Enum.TryParse<FilterOperator>(values.GetValueOrDefault(at + ".Operator"), out var op);
                return actual == null || !(values.GetValueOrDefault(at + ".Value.Value") is string wanted) ? null
                    : op == FilterOperator.Contains ? actual.Contains(wanted, StringComparison.OrdinalIgnoreCase)
                    : op == FilterOperator.Equal ? string.Equals(actual, wanted, StringComparison.OrdinalIgnoreCase) : null;
            }

            var held = Enumerable.Range(0, 100).TakeWhile(i => values.Keys.Any(k => k.StartsWith(at + ".Filters." + i + ".", StringComparison.OrdinalIgnoreCase)))
                .Select(i => Holds(values, at + ".Filters." + i, spec)).Where(h => h != null).ToList();
            return held.Count == 0 ? null : Enum.TryParse<FilterType>(values.GetValueOrDefault(at + ".FilterType"), out var type) && type == FilterType.Or ? held.Any(h => h == true) : held.All(h => h == true);
        }

        /// <summary>Notes the object as the parent of the objects nested in it (their parents too), as answered.</summary>
        private void Parents(ObjectSpec spec)
        {
            foreach (var child in spec?.Fields.Values.SelectMany(f => f.Collection ?? new List<ObjectSpec> { f.Object }).Where(o => o != null) ?? Enumerable.Empty<ObjectSpec>())
            {
                _parents[child.ClassId + "|" + child.Id] = spec;
                Parents(child);
            }
        }

        /// <summary>A copy of the object without the nested list items dated (DateTime) outside [from, to), nor those whose listed items all were.</summary>
        private static ObjectSpec Within(ObjectSpec spec, DateTime from, DateTime to)
        {
            bool Outside(ObjectSpec o) => o.Fields.TryGetValue(FieldName("DateTime"), out var at) && at.Value is DateTime d && (d < from || d >= to);
            bool Emptied(ObjectSpec o, ObjectSpec left) => o.Fields.Values.Any(f => f.Collection?.Count > 0) && left.Fields.Values.All(f => !(f.Collection?.Count > 0));
            var within = new ObjectSpec { ClassId = spec.ClassId, Id = spec.Id };
            within.Commands.AddRange(spec.Commands);
            foreach (var field in spec.Fields)
            {
                within.Fields[field.Key] = field.Value.Collection == null ? field.Value : new FieldSpec
                {
                    Type = field.Value.Type, Value = field.Value.Value, Object = field.Value.Object, Editable = field.Value.Editable, Required = field.Value.Required, Valid = field.Value.Valid,
                    Collection = field.Value.Collection.Where(o => !Outside(o)).Select(o => (o, left: Within(o, from, to))).Where(p => !Emptied(p.o, p.left)).Select(p => p.left).ToList(),
                };
            }

            return within;
        }

        /// <summary>Whether a record of the data file answers the call.</summary>
        public bool HasRecord(Request request, TokenSession session) => Find(request, Flatten(request, session)) != null;

        /// <summary>The most specific record that matches the call's values (ties go to the first in the file), or null.</summary>
        private Record Find(Request request, Dictionary<string, string> values) => _records
            .Where(r => r.Operation == request.Operation.Key || r.Operation == request.Operation.Info.Action)
            .Where(r => r.Match.All(m => Matches(m.Value, values.TryGetValue(m.Key, out var actual) ? actual : null)))
            .OrderByDescending(r => r.Match.Count).ThenBy(r => r.Number)
            .FirstOrDefault();

        /// <summary>The data file's lists for the operations that ask for them when no record answers.</summary>
        private List<ObjectSpec> BuiltIn(Request request, TokenSession session, string classId, Dictionary<string, string> values)
        {
            var user = session?.User;
            var texts = SearchTexts(request, values);
            var ids = request.Arguments.Values.Select(v => v is HiXObjectReference r && !r.IsVoid ? string.Join(",", r.ObjectIds) : v as string).Where(s => s != null).ToList();
            switch (request.Operation.Key)
            {
                case "ISystemService/GetMyLogOnGroupsForUser":
                case "ISystemService/GetMyLogOnGroupsWithDeviceEnrollmentRight":
                    return user?.LogOnGroups.Select(g => WithClass(g, classId)).ToList();
                case "ISystemService/GetMyContextFilterRoles":
                    return user?.ContextFilterRoles.Select(r => WithClass(r, classId)).ToList();
                case "IPatientService/SearchPatients":
                    return Patients.Where(p => texts.Count == 0 || texts.Any(t => p.Id.Contains(t, StringComparison.OrdinalIgnoreCase)
                                                                                || p.Fields.Values.Any(f => f.Value is string s && s.Contains(t, StringComparison.OrdinalIgnoreCase))))
                        .Select(p => WithClass(p, classId)).ToList();
                case "IPatientService/GetRecentPatients":
                    return user?.RecentPatients.Select(id => Patients.First(p => p.Id == id)).Select(p =>
                    {
                        // A recent patient (PATIENT_PATLAST) names its patient in its field Patient.
                        var recent = new ObjectSpec { ClassId = classId, Id = p.Id }.Merge(p);
                        recent.Fields[FieldName("Patient")] = new FieldSpec { Type = ExchangeFieldValueType.Object, Object = p };
                        return recent;
                    }).ToList();
                case "IPatientService/GetPatient":
                case "IPatientService/GetRecentPatient":
                    return Patients.Where(p => ids.Contains(p.Id)).Select(p => WithClass(p, classId)).ToList();
                case "IPatientService/GetCurrentPatient":
                    return Patients.Where(p => p.Id == session?.PatientId).Select(p => WithClass(p, classId)).ToList();
                default:
                    return null;
            }
        }

        /// <summary>
        /// The texts that a search call gives: its parameters' non-empty strings (members of parameter objects too),
        /// not the view or query options, class ids, or default dates and numbers.
        /// </summary>
        private static List<string> SearchTexts(Request request, Dictionary<string, string> values)
        {
            var options = request.Operation.Info.Parameters.Where(p => p.ParameterType == typeof(ServiceQueryOptions) || p.ParameterType == typeof(ServiceViewOptions)).Select(p => p.Name).ToList();
            return values.Where(v => !v.Key.StartsWith("$", StringComparison.Ordinal) && !v.Key.EndsWith("ClassId", StringComparison.Ordinal)
                                     && !options.Any(o => v.Key == o || v.Key.StartsWith(o + ".", StringComparison.Ordinal))
                                     && !string.IsNullOrWhiteSpace(v.Value) && !v.Value.StartsWith("0001-01-01", StringComparison.Ordinal)
                                     && !double.TryParse(v.Value, NumberStyles.Float, CultureInfo.InvariantCulture, out _) && v.Value != "true" && v.Value != "false")
                .Select(v => v.Value).ToList();
        }

        private static ObjectSpec WithClass(ObjectSpec spec, string classId)
        {
            return spec.ClassId != null ? spec : new ObjectSpec { ClassId = classId, Id = spec.Id }.Merge(spec);
        }

        private static List<ObjectSpec> Objects(JsonElement result, string classId)
        {
            if (result.ValueKind == JsonValueKind.Array)
            {
                return result.EnumerateArray().Select(o => ToObject(o, classId)).ToList();
            }

            if (result.ValueKind == JsonValueKind.Object)
            {
                if (result.TryGetProperty("status", out _) && (result.TryGetProperty("object", out var inner) || result.TryGetProperty("collection", out inner)))
                {
                    return Objects(inner, classId);
                }

                return new List<ObjectSpec> { ToObject(result, classId) };
            }

            return new List<ObjectSpec>();
        }

        private static bool IsExchange(Type type) => type == typeof(ExchangeCollection) || type == typeof(ExchangeObject)
                                                     || typeof(IExchangeObjectHolder).IsAssignableFrom(type) || typeof(IExchangeCollectionHolder).IsAssignableFrom(type);

        /// <summary>
        /// An ExchangeObjectWithStatus or ExchangeCollectionWithStatus: the object or collection, the record's "status"
        /// (else Success, Ok or the default) and "message".
        /// </summary>
        private static object WithStatus(Type returnType, object value, JsonElement? result)
        {
            var holder = Activator.CreateInstance(returnType);
            (returnType.GetProperty("Object") ?? returnType.GetProperty("Collection"))?.SetValue(holder, value);
            var statusProperty = returnType.GetProperty("Status");
            if (statusProperty != null)
            {
                var names = Enum.GetNames(statusProperty.PropertyType);
                var status = result?.ValueKind == JsonValueKind.Object && result.Value.TryGetProperty("status", out var s) ? s.GetString()
                             : names.FirstOrDefault(n => n == "Success") ?? names.FirstOrDefault(n => n == "Ok");
                if (status != null)
                {
                    statusProperty.SetValue(holder, Enum.Parse(statusProperty.PropertyType, status, true));
                }
            }

            if (result?.ValueKind == JsonValueKind.Object && result.Value.TryGetProperty("message", out var message))
            {
                returnType.GetProperty("Message")?.SetValue(holder, message.GetString());
            }

            return holder;
        }

        /// <summary>
        /// The answer without a record: true for a Can... question and the farm's own check that an operation exists,
        /// an empty list or array, else the type's default.
        /// </summary>
        private static object Default(Type type, string operation)
        {
            if (type == typeof(bool))
            {
                return operation.Split('/')[1].StartsWith("Can", StringComparison.Ordinal);
            }

            if (type.IsArray)
            {
                return Array.CreateInstance(type.GetElementType(), 0);
            }

            if (type.IsGenericType && type.GetGenericTypeDefinition() == typeof(List<>))
            {
                return Activator.CreateInstance(type);
            }

            return type.IsValueType && type != typeof(void) ? Activator.CreateInstance(type) : null;
        }

        #endregion

        #region Matching

        /// <summary>
        /// The call's values to match records on: each parameter by name (an object reference as its ids, with
        /// "name.ClassId"; a date as yyyy-MM-ddTHH:mm:ss, its date part as "name.Date", its time as "name.Time" (HH:mm); bytes as Base64; other objects by their serialized members as "name.Member"),
        /// and $user, $patient, $role and $logOnGroup of the caller's token ($patient: else the user's current patient).
        /// </summary>
        private static Dictionary<string, string> Flatten(Request request, TokenSession session)
        {
            var values = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase)
            {
                ["$user"] = session?.User?.Name,
                ["$patient"] = session?.PatientId ?? session?.User?.CurrentPatient,
                ["$role"] = session?.ContextFilterRole,
                ["$logOnGroup"] = session?.LogOnGroup
            };
            foreach (var argument in request.Arguments)
            {
                Flatten(values, argument.Key, argument.Value);
            }

            return values;
        }

        private static void Flatten(Dictionary<string, string> values, string name, object value)
        {
            switch (value)
            {
                case null:
                    values[name] = null;
                    return;
                case HiXObjectReference reference:
                    values[name] = string.Join(",", reference.ObjectIds ?? new string[0]);
                    values[name + ".ClassId"] = reference.ClassId;
                    return;
                case byte[] bytes:
                    // Posted bytes (a photo) as Base64, as a record's {"type": "Image", "value": ...} holds them.
                    values[name] = Convert.ToBase64String(bytes);
                    return;
                case DateTime date:
                    values[name] = date.ToString("yyyy-MM-ddTHH:mm:ss", CultureInfo.InvariantCulture);
                    values[name + ".Date"] = date.ToString("yyyy-MM-dd", CultureInfo.InvariantCulture);
                    values[name + ".Time"] = date.ToString("HH:mm", CultureInfo.InvariantCulture);
                    return;
                case string _:
                case Enum _:
                case Guid _:
                case IConvertible _:
                    values[name] = Convert.ToString(value, CultureInfo.InvariantCulture);
                    return;
            }

            if (value is IEnumerable list && !(value is IDictionary))
            {
                var items = list.Cast<object>().ToList();
                if (items.All(i => i is string || i is IConvertible || i is HiXObjectReference))
                {
                    values[name] = string.Join(",", items.Select(i => i is HiXObjectReference r ? string.Join(",", r.ObjectIds) : Convert.ToString(i, CultureInfo.InvariantCulture)));
                    // Each item by its index too ("$quantities.0"; "$each" items take "$quantities.#").
                    items.Select((item, i) => (item, i)).ToList().ForEach(x => Flatten(values, name + "." + x.i, x.item));
                    return;
                }
            }

            using (var document = JsonDocument.Parse(new CSDefaultJsonSerializer().Serialize(value, value.GetType())))
            {
                FlattenJson(values, name, document.RootElement);
            }
        }

        /// <summary>
        /// A stored object's fields as "name.Field", "name.Nested.Field" (a nested object's id as "name.Nested"), its lists' items by their
        /// index, "name.List.0" (the item's id), "name.List.0.Field"; the call's own values come first.
        /// </summary>
        private static void FlattenStored(Dictionary<string, string> values, string name, ObjectSpec spec)
        {
            foreach (var field in spec.Fields)
            {
                string key = name + "." + field.Key.Substring(field.Key.IndexOf(':') + 1);
                if (field.Value.Object != null)
                {
                    values.TryAdd(key, field.Value.Object.Id);
                    FlattenStored(values, key, field.Value.Object);
                }
                else if (field.Value.Collection != null)
                {
                    for (int i = 0; i < field.Value.Collection.Count; i++)
                    {
                        values.TryAdd(key + "." + i, field.Value.Collection[i].Id);
                        FlattenStored(values, key + "." + i, field.Value.Collection[i]);
                    }
                }
                else
                {
                    // A date-time as a call's and the data file's (yyyy-MM-ddTHH:mm:ss: "$measurement.DateTime", a measurement's moment, reads as one).
                    values.TryAdd(key, field.Value.Value is HiXImageValue image ? Convert.ToBase64String(image.Data)
                        : field.Value.Value is DateTime stamp ? stamp.ToString("yyyy-MM-ddTHH:mm:ss", CultureInfo.InvariantCulture) : Convert.ToString(field.Value.Value, CultureInfo.InvariantCulture));
                    if (field.Value.Value is DateTime at)
                    {
                        // A date-time's day and time too, as a call's ("$mealMoment.DeliveryTime.Time": an extra menu at its meal moment's time).
                        values.TryAdd(key + ".Date", at.ToString("yyyy-MM-dd", CultureInfo.InvariantCulture));
                        values.TryAdd(key + ".Time", at.ToString("HH:mm", CultureInfo.InvariantCulture));
                    }
                }
            }
        }

        private static void FlattenJson(Dictionary<string, string> values, string name, JsonElement e)
        {
            switch (e.ValueKind)
            {
                case JsonValueKind.Object:
                    foreach (var property in e.EnumerateObject())
                    {
                        FlattenJson(values, name + "." + property.Name, property.Value);
                    }

                    break;
                case JsonValueKind.Array:
                    values[name] = string.Join(",", e.EnumerateArray().Select(i => i.ValueKind == JsonValueKind.String ? i.GetString() : i.GetRawText()));
                    int index = 0;
                    foreach (var item in e.EnumerateArray())
                    {
                        FlattenJson(values, name + "." + index++, item);
                    }

                    break;
                case JsonValueKind.String:
                    values[name] = e.GetString();
                    break;
                case JsonValueKind.Null:
                    values[name] = null;
                    break;
                case JsonValueKind.Number when !e.TryGetInt64(out _):
                    // A posted number as a value is written ("135", "135.5"), not as the client wrote it ("135.0").
                    values[name] = e.GetDouble().ToString(CultureInfo.InvariantCulture);
                    break;
                default:
                    values[name] = e.GetRawText();
                    break;
            }
        }

        /// <summary>
        /// Whether a call's value matches a record's: equal (ignoring case); "*" for any value; a date for any time
        /// on that day; "from..to" for a value in that range (dates or numbers, a decimal comma too); "!" before one for a value that it does not match.
        /// </summary>
        private static bool Matches(string expected, string actual)
        {
            if (expected == "*")
            {
                return !string.IsNullOrEmpty(actual);
            }

            if (expected.StartsWith("!", StringComparison.Ordinal))
            {
                return !string.IsNullOrEmpty(actual) && !Matches(expected.Substring(1), actual);
            }

            if (actual == null)
            {
                return string.IsNullOrEmpty(expected);
            }

            if (string.Equals(expected, actual, StringComparison.OrdinalIgnoreCase))
            {
                return true;
            }

            if (expected.Length == 10 && DatePattern.IsMatch(expected) && actual.StartsWith(expected + "T", StringComparison.Ordinal))
            {
                return true;
            }

            int range = expected.IndexOf("..", StringComparison.Ordinal);
            if (range > 0)
            {
                var from = expected.Substring(0, range);
                var to = expected.Substring(range + 2);
                if (DateTime.TryParse(actual, CultureInfo.InvariantCulture, DateTimeStyles.None, out var a)
                    && DateTime.TryParse(from, CultureInfo.InvariantCulture, DateTimeStyles.None, out var f)
                    && DateTime.TryParse(to, CultureInfo.InvariantCulture, DateTimeStyles.None, out var t))
                {
                    return a >= f && a < (to.Length == 10 ? t.AddDays(1) : t);
                }

                if (double.TryParse(actual.Replace(',', '.'), NumberStyles.Float, CultureInfo.InvariantCulture, out var an)
                    && double.TryParse(from, NumberStyles.Float, CultureInfo.InvariantCulture, out var fn)
                    && double.TryParse(to, NumberStyles.Float, CultureInfo.InvariantCulture, out var tn))
                {
                    return an >= fn && an <= tn;
                }
            }

            return false;
        }

        #endregion

        #region Posted data

        /// <summary>
        /// Stores the PostValues that a call carries (unless the operation is a Get...) as an object of their class: an
        /// update of the object that the call names (an object reference of that class), else a new one. Kept in memory (not written back), for the
        /// patient it belongs to (see Owner).
        /// </summary>
        private ObjectSpec Post(Request request, TokenSession session, string patient)
        {
            var postValues = request.Arguments.Values.OfType<PostValues>().FirstOrDefault();
            if (postValues == null || string.IsNullOrEmpty(postValues.ClassId) || request.Operation.Key.Split('/')[1].StartsWith("Get", StringComparison.Ordinal))
            {
                return null;
            }

            var target = request.Arguments.Values.OfType<HiXObjectReference>().FirstOrDefault(r => !r.IsVoid && r.ClassId == postValues.ClassId);
            return Keep(FromPostValues(postValues, target != null ? string.Join(",", target.ObjectIds) : "new-" + (++_postedCount)), patient);
        }

        /// <summary>Keeps the object (laid over an earlier one of the same class and id; <paramref name="fresh"/>: the call's "$new", see Merge) for the patient.</summary>
        private ObjectSpec Keep(ObjectSpec spec, string patient, string fresh = null)
        {
            _deleted.Remove(spec.ClassId + "|" + spec.Id);
            var existing = _posted.FindIndex(p => p.PatientId == patient && p.Object.ClassId == spec.ClassId && p.Object.Id == spec.Id);
            if (existing >= 0)
            {
                var earlier = _posted[existing].Object;
                spec = earlier.Merge(spec, fresh);
                // Each call's "$new" counts (an input's and an output's items in the balance, whichever came first).
                spec.Fresh = fresh == null ? earlier.Fresh : earlier.Fresh == null ? fresh : earlier.Fresh + " " + fresh;
                _posted[existing] = (patient, spec);
            }
            else
            {
                spec.Fresh = fresh;
                _posted.Add((patient, spec));
            }

            // It also updates its copies nested in the other stored objects, whoever they were kept for (a new appointment in its agenda slot).
            _posted.ForEach(p => Renest(p.Object, spec));
            return spec;
        }

        /// <summary>Lays the stored object over its copies nested (as objects) in the holder.</summary>
        private static void Renest(ObjectSpec holder, ObjectSpec spec)
        {
            foreach (var field in holder.Fields.Values.Where(f => f.Object != null && f.Object != spec))
            {
                if (field.Object.ClassId == spec.ClassId && field.Object.Id == spec.Id && spec.Id != "")
                {
                    field.Object = field.Object.Merge(spec);
                }
                else
                {
                    Renest(field.Object, spec);
                }
            }
        }

        /// <summary>
        /// The patient that a call's posted object belongs to: the token's, the patient that the call names, the user's current
        /// patient for an operation that runs in the patient's context, else that of the object (a draft) that the call names
        /// (the patient it was posted or answered for, else the one that it names as the stand-in answered it: an agenda's appointment, as its slot holds it;
        /// not a shared object that a call without a patient answered, an agenda).
        /// </summary>
        private string Owner(Request request, TokenSession session) => session?.PatientId ?? NamedPatient(request)
            ?? (request.Operation.PatientRequired ? session?.User?.CurrentPatient : null)
            ?? References(request).Select(r => r.ClassId + "|" + string.Join(",", r.ObjectIds)).Select(key => (!_shared.Contains(key) && _answeredFor.TryGetValue(key, out var id) ? id
                                               : _posted.FirstOrDefault(p => p.Object.ClassId + "|" + p.Object.Id == key).PatientId)
                                               ?? (!_shared.Contains(key) && _everAnswered.TryGetValue(key, out var named) && NamesPatient(named) ? SortValue(named, FieldName("Patient")) : null)).FirstOrDefault(id => id != null);

        /// <summary>A patient of the data file that the call names by reference (a measurement's context), or null.</summary>
        private string NamedPatient(Request request) => References(request).Select(r => string.Join(",", r.ObjectIds))
            .FirstOrDefault(id => Patients.Any(p => p.Id == id));

        /// <summary>Notes an answer's object (and those nested in it) as answered, and the patient that it was read for; not an item written per posted item (see Each).</summary>
        private void Answered(ObjectSpec spec, string patient)
        {
            if (spec == null || spec.Fields.ContainsKey(EachMark))
            {
                return;
            }

            _answered[spec.ClassId + "|" + spec.Id] = spec;
            _everAnswered[spec.ClassId + "|" + spec.Id] = _everAnswered.TryGetValue(spec.ClassId + "|" + spec.Id, out var earlier) ? earlier.Merge(spec) : spec;
            if (patient != null)
            {
                _answeredFor[spec.ClassId + "|" + spec.Id] = patient;
            }

            foreach (var field in spec.Fields.Values)
            {
                Answered(field.Object, patient);
                field.Collection?.ForEach(o => Answered(o, patient));
            }
        }

        /// <summary>
        /// The references that a call names by the names of its values ("class|id" keys): its object references, the items of its collection
        /// references ("dishes.0") and the references in its parameter objects ("issuedDish.Dish").
        /// </summary>
        private static IEnumerable<(string Name, string Key)> Named(Request request, Dictionary<string, string> values) => NamedReferences(request)
            .Select(n => (n.Name, n.Reference.ClassId + "|" + string.Join(",", n.Reference.ObjectIds ?? new string[0])))
            .Concat(values.Keys.Where(k => k.EndsWith(".ObjectIds", StringComparison.Ordinal) && values.ContainsKey(k.Substring(0, k.Length - 10) + ".ClassId"))
                        .Select(k => (k.Substring(0, k.Length - 10), values[k.Substring(0, k.Length - 10) + ".ClassId"] + "|" + values[k])))
            .ToList();

        /// <summary>The objects that a call names: its object references and the items of its collection references.</summary>
        private static IEnumerable<HiXObjectReference> References(Request request) => NamedReferences(request).Select(n => n.Reference)
            .Where(r => r != null && !r.IsVoid);

        /// <summary>The call's object references by their parameter's name, and the items of its collection references by name and index ("prescriptionIds.0").</summary>
        private static IEnumerable<(string Name, HiXObjectReference Reference)> NamedReferences(Request request) => request.Arguments
            .SelectMany(a => a.Value is HiXCollectionReference c ? c.Select((r, i) => (a.Key + "." + i, string.IsNullOrEmpty(r?.ClassId) ? new HiXObjectReference(c.ClassId, r?.ObjectIds ?? new string[0]) : r))
                             : a.Value is HiXObjectReference r ? new[] { (a.Key, r) } : Enumerable.Empty<(string, HiXObjectReference)>());

        private ObjectSpec FromPostValues(PostValues postValues, string id)
        {
            var spec = new ObjectSpec { ClassId = postValues.ClassId, Id = id };
            foreach (PostValueField field in postValues.Fields)
            {
                if (field.Value == null || string.IsNullOrEmpty(field.Name) || field.Name.Contains('.'))
                {
                    continue;
                }

                FieldSpec value;
                if (field.Value is PostValues nested)
                {
                    value = new FieldSpec { Type = ExchangeFieldValueType.Object, Object = FromPostValues(nested, "") };
                }
                else if (field.Value is HiXObjectReference reference)
                {
                    // A reference keeps the fields of its object as the stand-in last answered it (a picked lookup item's description).
                    var referenced = new ObjectSpec { ClassId = reference.ClassId, Id = string.Join(",", reference.ObjectIds) };
                    value = new FieldSpec { Type = ExchangeFieldValueType.Object, Object = _answered.TryGetValue(referenced.ClassId + "|" + referenced.Id, out var answered) ? answered : referenced };
                }
                else
                {
                    var type = field.ValueType == PostValueFieldType.Bool ? ExchangeFieldValueType.Boolean
                               : Enum.TryParse(field.ValueType.ToString(), out ExchangeFieldValueType t) && t != ExchangeFieldValueType.Object && t != ExchangeFieldValueType.Collection && t != ExchangeFieldValueType.ObjectMemo ? t
                               : ExchangeFieldValueType.String;
                    try
                    {
                        value = new FieldSpec { Type = type, Value = ConvertValue(field.Value, type) };
                    }
                    catch (Exception)
                    {
                        value = new FieldSpec { Type = ExchangeFieldValueType.String, Value = Convert.ToString(field.Value, CultureInfo.InvariantCulture) };
                    }
                }

                spec.Fields[FieldName(field.Name)] = value;
            }

            return spec;
        }

        /// <summary>
        /// The record's result with each "$name" in its strings replaced by the call's value of that name (else the token's $user, $patient, $role,
        /// $logOnGroup; empty for a null value or one the call doesn't carry), after each list item {"$each": "name", ...} is written once per item of the call's list of that name (see Each).
        /// </summary>
        private static JsonElement? WithValues(JsonElement result, Dictionary<string, string> values)
        {
            string raw = result.GetRawText();
            string json = Regex.Replace(raw.Contains("\"$each\"") ? Each(result, values) : raw, @"\$(\w+(?:\.\w+)*)(?![\w""]*\s*:)", m => values.TryGetValue(m.Groups[1].Value, out var value) || values.TryGetValue("$" + m.Groups[1].Value, out value) ? JsonSerializer.Serialize(value ?? "").Trim('"') : "");
            using (var document = JsonDocument.Parse(json))
            {
                return document.RootElement.Clone();
            }
        }

        /// <summary>
        /// The JSON with each list item {"$each": "name", ...} written once per item of the call's list of that name, its "$name.#" (and another
        /// list's "$other.#", its item of the same index) as "$name.0", "$name.1", ...; "$each" stays on each as its mark (see Nested).
        /// </summary>
        private static string Each(JsonElement e, Dictionary<string, string> values)
        {
            switch (e.ValueKind)
            {
                case JsonValueKind.Object:
                    return "{" + string.Join(",", e.EnumerateObject().Select(p => JsonSerializer.Serialize(p.Name) + ":" + Each(p.Value, values))) + "}";
                case JsonValueKind.Array:
                    return "[" + string.Join(",", e.EnumerateArray().SelectMany(item =>
                    {
                        var name = item.ValueKind == JsonValueKind.Object && item.TryGetProperty("$each", out var each) ? each.GetString() : null;
                        return name == null ? new[] { Each(item, values) } : Enumerable.Range(0, int.MaxValue)
                            .TakeWhile(i => values.Keys.Any(k => k.Equals(name + "." + i, StringComparison.OrdinalIgnoreCase) || k.StartsWith(name + "." + i + ".", StringComparison.OrdinalIgnoreCase)))
                            .Select(i => Regex.Replace(Each(item, values), @"(\$\w+(?:\.\w+)*)\.#", m => m.Groups[1].Value + "." + i)).ToArray();
                    })) + "]";
                default:
                    return e.GetRawText();
            }
        }

        /// <summary>
        /// The objects with the posted objects of their class laid over them (same id) or added (unless addNew is false), less the deleted ones. A call
        /// without a patient sees those posted for the user's current patient, and those it names by id (ids) as posted for any patient; an object that names its patient, the one kept for that patient. A list that a record of a service answers keeps
        /// or takes a posted object only when it is sorted into it (see Sorts); an empty one, when it is sorted into the list like (the operation's records' objects).
        /// </summary>
        private List<ObjectSpec> WithPosted(List<ObjectSpec> objects, string classId, TokenSession session, string reader, List<string> ids = null, bool addNew = true, string service = null, List<ObjectSpec> like = null)
        {
            var result = objects.Where(o => !_deleted.Contains((o.ClassId ?? classId) + "|" + o.Id)).ToList();
            var list = objects.Count > 0 ? objects : like ?? objects;
            foreach (var posted in _posted.Where(p => p.Object.ClassId == classId && (p.PatientId == null || p.PatientId == reader
                                                                                      || session?.PatientId == null && ids?.Contains(p.Object.Id) == true
                                                                                      || objects.Any(o => o.Id == p.Object.Id && SortValue(o, FieldName("Patient")) == p.PatientId))
                                                      && !_deleted.Contains(classId + "|" + p.Object.Id)).Select(p => p.Object))
            {
                int index = result.FindIndex(o => o.Id == posted.Id);
                if (service != null && list.Count > 0 && !Sorts(index >= 0 ? result[index].Merge(posted, posted.Fresh) : Known(service, classId, posted), list, service, classId, index >= 0))
                {
                    if (index >= 0)
                    {
                        result.RemoveAt(index);
                    }

                    continue;
                }

                if (index >= 0)
                {
                    result[index] = result[index].Merge(posted, posted.Fresh);
                }
                else if (addNew)
                {
                    result.Add(posted);
                }
            }

            return result.Select(o => Nested(o, Visible(reader))).ToList();
        }

        /// <summary>The posted objects that a call of the patient sees: those without a patient and those of the patient.</summary>
        private List<ObjectSpec> Visible(string reader) => _posted.Where(p => p.PatientId == null || p.PatientId == reader).Select(p => p.Object).ToList();

        /// <summary>
        /// The object, or the posted object of its class and id laid over it (else the one kept for the patient that the object names: an
        /// appointment in the user's agenda slot, read after another patient was opened); a stored object replaces its copies wherever they nest.
        /// </summary>
        private ObjectSpec Over(ObjectSpec spec, List<ObjectSpec> posted)
        {
            var stored = posted.FirstOrDefault(p => p.ClassId == spec.ClassId && p.Id == spec.Id && spec.Id != "")
                ?? (spec.Fields.TryGetValue(FieldName("Patient"), out var patient) && patient.Object != null
                    ? Visible(patient.Object.Id).FirstOrDefault(p => p.ClassId == spec.ClassId && p.Id == spec.Id && spec.Id != "") : null);
            return stored != null ? spec.Merge(stored, stored.Fresh) : Nested(spec, posted);
        }

        /// <summary>The object with the posted objects laid over the objects nested in it (see Over); its lists take those that join them (see Joining), less the deleted ones.</summary>
        private ObjectSpec Nested(ObjectSpec spec, List<ObjectSpec> posted)
        {
            if (spec.Fields.ContainsKey(EachMark))
            {
                // An item written per item of a posted list ("$each") takes, under its own fields, those of the object with its id as the stand-in last answered it (an added dish's).
                var own = new ObjectSpec { ClassId = spec.ClassId, Id = spec.Id }.Merge(spec);
                own.Fields.Remove(EachMark);
                spec = _answered.TryGetValue(spec.ClassId + "|" + spec.Id, out var answered) ? answered.Merge(own) : own;
            }

            var copy = new ObjectSpec { ClassId = spec.ClassId, Id = spec.Id };
            copy.Commands.AddRange(spec.Commands);
            foreach (var field in spec.Fields)
            {
                var value = field.Value;
                copy.Fields[field.Key] = value.Object == null && value.Collection == null ? value : new FieldSpec
                {
                    Type = value.Type, Value = value.Value, Editable = value.Editable, Required = value.Required, Valid = value.Valid,
                    Object = value.Object == null ? null : Over(value.Object, posted), Collection = value.Collection?.Select(o => Over(o, posted)).Concat(Joining(spec, value.Collection, posted))
                                     .Where(o => !_deleted.Contains(o.ClassId + "|" + o.Id)).ToList(),
                };
            }

            return copy;
        }

        /// <summary>
        /// The stored objects (of those that the call sees) that a list nested in the answer of a Get... call takes besides its own:
        /// those of its class that it is sorted into (see Sorts), judged by the lists of that class nested in the objects of the
        /// service's Get... records (an activity added to my route's activities; a bed added to my beds, beside all beds), and that
        /// name each object that the list's parent names (a physician's route its executer, a shift's bed its bed).
        /// </summary>
        private IEnumerable<ObjectSpec> Joining(ObjectSpec parent, List<ObjectSpec> list, List<ObjectSpec> posted)
        {
            var classId = list.FirstOrDefault()?.ClassId;
            if (_reading == null || classId == null)
            {
                return Enumerable.Empty<ObjectSpec>();
            }

            // The nested lists are kept with the data file's lists, under "IAgendaService nested|RP_PROGRAM", so that Known and Sorts judge by them.
            var service = _reading.Operation.Key.Split('/')[0] + " nested";
            if (!Lists.ContainsKey(service + "|" + classId))
            {
                Lists[service + "|" + classId] = _records.Where(r => r.Result != null && Regex.IsMatch(r.Operation, "(^|/)" + Regex.Escape(_reading.Operation.Key.Split('/')[0]) + "/Get"))
                    .SelectMany(NestedLists).Where(l => l.Any(o => o.ClassId == classId)).ToList();
            }

            var links = parent?.Fields.Values.Select(f => f.Object).Where(o => o != null && o.Id != "").ToList() ?? new List<ObjectSpec>();
            // An object that the data file's lists nest in another object of the parent's class (a physician's route's activity, HO2's NC2) joins no list of this one.
            var others = parent != null && Lists.TryGetValue(_reading.Operation.Key.Split('/')[0] + "|" + parent.ClassId, out var parents)
                ? parents.SelectMany(l => l).Where(o => o.Id != parent.Id).SelectMany(o => o.Fields.Values).SelectMany(f => f.Collection ?? new List<ObjectSpec>()).ToList()
                : new List<ObjectSpec>();
            // A date that each object of the list carries (a route's activity its start) is carried by each that joins it (not by a patient's new appointment).
            var dated = list.SelectMany(o => o.Fields).Where(f => f.Value.Value is DateTime).Select(f => f.Key).Distinct()
                .Where(field => list.All(o => o.Fields.TryGetValue(field, out var value) && value.Value is DateTime)).ToList();
            return posted.Where(p => p.ClassId == classId && list.All(o => o.Id != p.Id) && others.All(o => o.ClassId != classId || o.Id != p.Id)).Where(p =>
            {
                var known = Known(service, classId, p);
                return links.All(l => known.Fields.Values.Any(f => f.Object?.ClassId == l.ClassId && f.Object.Id == l.Id)) && dated.All(known.Fields.ContainsKey)
                       && Sorts(known, list, service, classId, false);
            }).ToList();
        }

        /// <summary>
        /// The lists nested in a record's answer: in its objects (an exchange answer), else in its $object and $collection parts (a
        /// $collection is such a list); none where a typed value is a "$name" that only a call gives (a Float "$amount").
        /// </summary>
        private static IEnumerable<List<ObjectSpec>> NestedLists(Record record)
        {
            try
            {
                var operation = Operations.Named(record.Operation);
                return (operation != null && IsExchange(operation.Info.ReturnType) ? Objects(record.Result.Value, record.ClassId).SelectMany(NestedLists) : NestedLists(record.Result.Value)).ToList();
            }
            catch (FormatException)
            {
                return Enumerable.Empty<List<ObjectSpec>>();
            }
        }

        private static IEnumerable<List<ObjectSpec>> NestedLists(JsonElement e)
        {
            switch (e.ValueKind)
            {
                case JsonValueKind.Object when e.TryGetProperty("$object", out var o):
                    return NestedLists(ToObject(o, null));
                case JsonValueKind.Object when e.TryGetProperty("$collection", out var c):
                    var items = c.EnumerateArray().Select(item => ToObject(item, null)).ToList();
                    return items.SelectMany(NestedLists).Prepend(items);
                case JsonValueKind.Object:
                    return e.EnumerateObject().SelectMany(p => NestedLists(p.Value));
                case JsonValueKind.Array:
                    return e.EnumerateArray().SelectMany(NestedLists);
                default:
                    return Enumerable.Empty<List<ObjectSpec>>();
            }
        }

        /// <summary>The lists nested in an object, at any depth.</summary>
        private static IEnumerable<List<ObjectSpec>> NestedLists(ObjectSpec spec) => spec.Fields.Values
            .SelectMany(f => (f.Collection == null ? Enumerable.Empty<List<ObjectSpec>>() : new[] { f.Collection })
                .Concat((f.Collection ?? Enumerable.Empty<ObjectSpec>()).Append(f.Object).Where(o => o != null).SelectMany(NestedLists)));

        private Request _reading;

        /// <summary>
        /// The objects of the data file's lists (the records of Get... operations that answer a collection), by service and
        /// class ("IPrescriptionService|MEDICAT_RECDEEL"): what a service's lists of a class look like.
        /// </summary>
        private Dictionary<string, List<List<ObjectSpec>>> Lists => _lists ??= _records
            .Select(r => (Record: r, Operation: Operations.Named(r.Operation)))
            .Where(r => r.Record.Result != null && r.Operation != null && r.Operation.Key.Split('/')[1].StartsWith("Get", StringComparison.Ordinal)
                        && (r.Operation.Info.ReturnType == typeof(ExchangeCollection) || typeof(IExchangeCollectionHolder).IsAssignableFrom(r.Operation.Info.ReturnType)))
            .SelectMany(r => Objects(r.Record.Result.Value, r.Record.ClassId ?? r.Operation.ResultClassId).Where(o => o.ClassId != null)
                .GroupBy(o => r.Operation.Key.Split('/')[0] + "|" + o.ClassId).Select(list => (list.Key, Operation: r.Operation.Key, Patient: r.Record.Match.GetValueOrDefault("$patient"), List: list.ToList())))
            .GroupBy(list => list.Key)
            .ToDictionary(lists => lists.Key, lists => lists.Select(list => { _listOperations[list.List] = list.Operation; _listPatients[list.List] = list.Patient; return list.List; }).ToList());

        private Dictionary<string, List<List<ObjectSpec>>> _lists;

        /// <summary>The operation whose record answers each of the data file's lists (see Lists).</summary>
        private readonly Dictionary<List<ObjectSpec>, string> _listOperations = new Dictionary<List<ObjectSpec>, string>();

        /// <summary>The patient whose lists each of the data file's lists is (its record's $patient; none: any patient's).</summary>
        private readonly Dictionary<List<ObjectSpec>, string> _listPatients = new Dictionary<List<ObjectSpec>, string>();

        /// <summary>The posted object over what the service's lists say of the object with its id (a new object: the posted one).</summary>
        private ObjectSpec Known(string service, string classId, ObjectSpec posted) =>
            (Lists.TryGetValue(service + "|" + classId, out var lists) ? lists.SelectMany(list => list).Where(o => o.Id == posted.Id) : Enumerable.Empty<ObjectSpec>())
            .Aggregate(new ObjectSpec { ClassId = classId, Id = posted.Id }, (known, o) => known.Merge(o)).Merge(posted);

        /// <summary>
        /// Whether an object is sorted into a list of its class that a service answers. The data file's lists of that service and
        /// class show what sorts them: a field on which two of their objects agree (a status, a type, an agenda; a date by its side
        /// of today, where the lists of the operation asked differ in it: upcoming and past; not on none, an empty reference or text) and of which two of those lists share no value (not an appointment code or location that upcoming and past both hold; not two patients' lists). The object's value of each such field must be one that an object
        /// of the list has (none where they have none); a value that no list has (a paused prescription) keeps it in a list that held it.
        /// A list whose objects name no patient, where another of those lists names one, takes none that names one (a booked agenda slot: not among the free ones).
        /// </summary>
        private bool Sorts(ObjectSpec spec, List<ObjectSpec> list, string service, string classId, bool held)
        {
            var lists = Lists.TryGetValue(service + "|" + classId, out var known) ? known : new List<List<ObjectSpec>>();
            var objects = lists.SelectMany(l => l).ToList();
            var asked = lists.Where(l => _listOperations.TryGetValue(l, out var operation) && operation == _reading?.Operation.Key).ToList();
            return objects.SelectMany(o => o.Fields.Keys).Distinct()
                .Where(field => objects.Where(o => !string.IsNullOrEmpty(SortValue(o, field))).GroupBy(o => SortValue(o, field)).Any(same => same.Select(o => o.Id).Distinct().Count() > 1)
                                && (asked.Count > 0 && objects.Any(o => o.Fields.TryGetValue(field, out var date) && date.Value is DateTime) ? asked : lists)
                                    .Where(l => l.Any(o => SortValue(o, field) != null)).ToList() is var sets
                                && sets.Any(a => sets.Any(b => OfOnePatient(a, b) && !a.Select(o => SortValue(o, field)).Intersect(b.Select(o => SortValue(o, field))).Any())))
                .All(field => list.Any(o => SortValue(o, field) == SortValue(spec, field)) || held && !objects.Any(o => SortValue(o, field) == SortValue(spec, field)))
                && (list.Any(NamesPatient) || !NamesPatient(spec) || !objects.Any(NamesPatient));
        }

        /// <summary>Whether two of the data file's lists are of one patient, or either of any patient (two patients' lists tell no field that sorts: Visser's appointment at Poli B).</summary>
        private bool OfOnePatient(List<ObjectSpec> a, List<ObjectSpec> b) =>
            _listPatients.GetValueOrDefault(a) is not string one || _listPatients.GetValueOrDefault(b) is not string other || one == other;

        private static bool NamesPatient(ObjectSpec spec) => !string.IsNullOrEmpty(SortValue(spec, FieldName("Patient")));

        /// <summary>A field's date-time in the object, else in the objects in its fields at any depth (a booked slot's appointment's plan's end), or null.</summary>
        private static DateTime? Timed(ObjectSpec spec, string field) => spec == null ? null : spec.Fields.TryGetValue(FieldName(field), out var value) && value.Value is DateTime at ? at
            : spec.Fields.Values.Select(f => Timed(f.Object, field)).FirstOrDefault(t => t != null);

        /// <summary>A field's value as lists are sorted by it: a date's side of today, a nested object's id, else its text (null: none or a collection).</summary>
        private static string SortValue(ObjectSpec spec, string field)
        {
            if (!spec.Fields.TryGetValue(field, out var value))
            {
                return null;
            }

            switch (value.Value)
            {
                case DateTime date:
                    return date.Date < DateTime.Today ? "before today" : "from today";
                case null:
                    // A reference that a record fills from the call ("$appointmentId.Agenda") is no value of the data's.
                    return value.Object?.Id.StartsWith("$") == true ? null : value.Object?.Id;
                default:
                    return Convert.ToString(value.Value, CultureInfo.InvariantCulture);
            }
        }

        #endregion

        #region Building exchange objects

        /// <summary>An exchange object built with the project's ExchangeObjectCreator.</summary>
        public static ExchangeObject BuildObject(ObjectSpec spec)
        {
            var creator = new ExchangeObjectCreator();
            return creator.CreateRootObject(Add(creator, spec, spec));
        }

        /// <summary>An exchange collection built with the project's ExchangeObjectCreator (an empty one for no objects).</summary>
        public static ExchangeCollection BuildCollection(string classId, List<ObjectSpec> objects)
        {
            if (objects.Count == 0)
            {
                return Empty(classId ?? "EMPTY");
            }

            var creator = new ExchangeObjectCreator();
            var keys = objects.Select(o => o.ClassId == null ? WithClass(o, classId) : o).Select(o => Add(creator, o, o)).ToList();
            return creator.CreateRootCollection(keys);
        }

        /// <summary>An empty exchange collection of the class, as a server sends one (the creator makes none).</summary>
        private static ExchangeCollection Empty(string classId)
        {
            var empty = new ExchangeCollection(classId);
            empty.ViewVersions.Add(new ViewVersion("~client", classId, "Custom", string.Empty));
            return empty;
        }

        /// <summary>
        /// The object or collection with the record's data template and view in place of the creator's ("Custom",
        /// "~client"), on it and on its nested objects.
        /// </summary>
        private static T AsRecordSays<T>(T value, Record record)
        {
            if (record?.DataTemplate == null && record?.View == null)
            {
                return value;
            }

            var serializer = new CSDefaultJsonSerializer();
            string json = serializer.Serialize(value, typeof(T));
            json = record.DataTemplate == null ? json : json.Replace("\"DataTemplate\":\"Custom\"", "\"DataTemplate\":" + JsonSerializer.Serialize(record.DataTemplate));
            json = record.View == null ? json : json.Replace("\"Uri\":\"~client\"", "\"Uri\":" + JsonSerializer.Serialize(record.View));
            return (T)serializer.Deserialize(json, typeof(T));
        }

        private static ExchangeObjectManagerKey Add(ExchangeObjectCreator creator, ObjectSpec spec, ObjectSpec top)
        {
            var key = creator.CreateObjectKey(new HiXObjectReference(spec.ClassId ?? "UNKNOWN", (spec.Id ?? "").Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries)));
            spec.Commands.ForEach(command => creator.AddExchangeCommand(key, new ExchangeCommand(command.TrimStart('!'), !command.StartsWith("!"))));
            foreach (var field in spec.Fields)
            {
                var data = field.Value.Editable ? new ExchangeFieldData { ReadOnly = false, IsRequired = field.Value.Required, IsValid = field.Value.Valid } : null;
                switch (field.Value.Type)
                {
                    case ExchangeFieldValueType.Object:
                        creator.SetFieldValue(key, field.Key, true, ExchangeFieldValueType.Object, Add(creator, field.Value.Object, top), data);
                        break;
                    case ExchangeFieldValueType.Collection:
                        creator.SetFieldValue(key, field.Key, true, ExchangeFieldValueType.Collection, field.Value.Collection.Select(o => Add(creator, o, top)).ToList(), data);
                        if (field.Value.Collection.Count == 0)
                        {
                            // The creator keeps an empty key list as null; a server sends an empty collection (class id: the field name less "_COLL", as ToObject's).
                            var holders = (IDictionary)typeof(ExchangeObjectCreator).GetField("_holders", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(creator);
                            ((ExchangeObjectDataHolder)holders[key]).Values[field.Key].Value.Value = Empty(Regex.Replace(field.Key.Substring(field.Key.IndexOf(':') + 1), "_COLL$", ""));
                        }

                        break;
                    default:
                        creator.SetFieldValue(key, field.Key, true, field.Value.Type, field.Value.Value is Sum sum ? sum.Of(spec, field.Value.Type, top) : field.Value.Value, data);
                        break;
                }
            }

            return key;
        }

        #endregion
    }
}
