/*
 * Builds the lab data displayed per examination and hands out service callers for examinations,
 * lab data and the sequence setting. ConvertLabDataToListAsync turns a LabDataModel into one
 * CollectionContainer per request. It walks the request's test-group tree to add LabObject rows in
 * group order. The outer PagingCollectionContainerContainer carries the server's paging flags. The
 * service caller methods share a date window reaching 10000 days back from now and a per-user
 * maximum on the number of examinations.
 */
using ZenreNor.Mobile.Core;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Data.Has;
using ZenreNor.Mobile.Core.Services.Interface;
using ZenreNor.Mobile.Modules.Lab.Models;
using ZenreNor.Mobile.Modules.Lab.Publics.Models;
using ZenreNor.Mobile.Modules.Lab.Publics.Repositories;
using ZenreNor.Mobile.Modules.Lab.ServiceCallDefinitions;
using ZenreNor.PlatformServices.Lab.Contracts;
using ZenreNor.PlatformServices.Lab.Contracts.Data;
using ZenreNor.PlatformServices.Shared.Protocol;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Threading.Tasks;

namespace ZenreNor.Mobile.Modules.Lab.Repositories
{
    /// <summary>
    /// An observable list of per-request containers. Its paging flags raise PropertyChanged through
    /// the collection's own notification path, so a view can bind to them next to the items.
    /// </summary>
    public class PagingCollectionContainerContainer : ObservableCollection<CollectionContainer>, INotifyPropertyChanged
    {
        private bool _hasNextPage;

        private bool _hasPreviousPage;

        public PagingCollectionContainerContainer(bool hasNextPage, bool hasPreviousPage) : base()
        {
            HasNextPage = hasNextPage;
            HasPreviousPage = hasPreviousPage;
        }

        public bool HasNextPage
        {
            get => _hasNextPage;
            set
            {
                _hasNextPage = value;
                OnPropertyChanged(new System.ComponentModel.PropertyChangedEventArgs(nameof(HasNextPage)));
            }
        }

        public bool HasPreviousPage
        {
            get => _hasPreviousPage;
            set
            {
                _hasPreviousPage = value;
                OnPropertyChanged(new System.ComponentModel.PropertyChangedEventArgs(nameof(HasPreviousPage)));
            }
        }
    }

    public class CollectionContainer : ObservableCollection<IObjectModel>
    {
        public Examination Examination { get; private set; }

        public DateTime Timestamp { get; private set; }

        public string Name { get; private set; }

        public string ShortName { get; private set; }

        public Type BaseType { get; private set; }

        /// <summary>
        /// The timestamp is datePart plus the clock time parsed from timePart. For example, a
        /// timePart of "08:15:30" adds 8 hours, 15 minutes and 30 seconds on top of any time
        /// already in datePart. DateTime.Parse throws on text it cannot parse. The examination is
        /// built with this timestamp, so the examination does not read its own date fields.
        /// </summary>
        public CollectionContainer(string name, string shortName, Type baseType, DateTime datePart,
            string timePart, ExchangeObject examination) : base()
        {
            Name = name;
            ShortName = shortName;
            BaseType = baseType;
            Timestamp = datePart;
            DateTime time = DateTime.Parse(timePart);
            Timestamp = Timestamp.AddHours(time.Hour);
            Timestamp = Timestamp.AddMinutes(time.Minute);
            Timestamp = Timestamp.AddSeconds(time.Second);
            Examination = new Examination(examination, Timestamp);
        }

        /// <summary>
        /// This overload leaves Examination null and Timestamp at its default value.
        /// </summary>
        public CollectionContainer(IEnumerable<ObjectModel> collection, string name, string shortName, Type baseType)
            : base(collection)
        {
            Name = name;
            ShortName = shortName;
            BaseType = baseType;
        }
    }

    public class LabRepository : Repository, ILabRepository
    {
        /// <summary>
        /// Resolved through the service locator on every access, not cached.
        /// </summary>
        public static ILabRepository Instance => ServiceLocator.Default.GetService<IRepositoryService>().GetRepository<ILabRepository>();

        internal LabRepository() : base()
        { }

        /// <summary>
        /// All the work here is synchronous, and the result is only wrapped in a completed task.
        /// Each container gets a display name of the form "date time (order placer code)" and a
        /// short name taken from a running counter starting at 1, so the third request gets "3".
        /// </summary>
        public static async Task<ObservableCollection<CollectionContainer>> ConvertLabDataToListAsync(LabDataModel labDataModel)
        {
            var resultList = new PagingCollectionContainerContainer(labDataModel.HasNextPage, labDataModel.HasPreviousPage);
            int labOrderNumber = 1;
            foreach (var request in labDataModel.LabRequests)
            {
                var newCollectionContainer = new CollectionContainer($"{request.CollectionDate.ToString("dd-MM-yyyy")} {request.CollectionTime.ToString()} ({request.OrderPlacerCode})", 
                    $"{labOrderNumber++}", 
                    typeof(LabObject), 
                    request.CollectionDate, 
                    request.CollectionTime, 
                    request.LabRequestObject);

                // Rows are added before the container goes into the result list, so each container
                // is complete when it appears.
                AddLabTestsToResultCollection(request, labDataModel.TestGroups, newCollectionContainer);

                resultList.Add(newCollectionContainer);
            }

            return await Task.FromResult(resultList);
        }

        /// <summary>
        /// Walks the group tree depth first. For each test it adds one row per matching test result
        /// of the request. A group's own tests are added before its subgroups, which sets the
        /// display order. A test that appears in several groups yields one row for each occurrence.
        /// </summary>
        private static void AddLabTestsToResultCollection(LabRequest request, LabTestGroupCollection groups, CollectionContainer resultCollection)
        {
            var labResults = request.LabRequestObject.GetValue<ExchangeCollection>(true, "LabUitslagColl");
            foreach (var group in groups)
            {
                foreach (var test in group.Tests)
                {
                    foreach (var testResult in request.TestResults.Where(tr => tr.LabDeterminationId == test.LabDeterminationId).ToList())
                    {
                        if (testResult != null)
                        {
                            // Links the summary test result back to its full result object in the
                            // request's result collection by object id.
                            var x = labResults.Find(xc => xc.ObjectId == testResult.LabResultObject.ObjectId);
                            var bepalingObject = x.GetValue<ExchangeObject>(true, "BepalingObject");
                            // The group takes its data from the determination's group object but
                            // its header name from the template group being walked.
                            var groep = new LabGroup(bepalingObject.GetValue<ExchangeObject>(true, "GroepObject"), group.Name);
                            var labObject = new LabObject(x, resultCollection.Examination, groep) { LabTest = new LabTestObject(bepalingObject) };
                            resultCollection.Add(labObject);
                        }
                    }
                }

                if (group.Groups != null && group.Groups.Any())
                {
                    AddLabTestsToResultCollection(request, group.Groups, resultCollection);
                }
            }
        }

        public IServiceCaller<LabDataModel> LabServiceCaller(HiXObjectReference templateId)
        {
            // The window starts 10000 days ago, roughly 27 years, which covers practically all
            // history. The number of rows is capped by the user's setting.
            IServiceCallDefinition<LabDataModel> definition = new LabServiceCallDefinition(DateTime.Now.AddDays(-10000), DateTime.Now, templateId, GetMaxNumberOfExaminationsForUser());
            return Factory.CreateServiceCaller(definition);
        }

        public int GetMaxNumberOfExaminationsForUser()
        {
            int? state = PersistencyService.GetObjectForCurrentUser<NumberOfExaminationsState, int?>("MaxNumberOfLabExaminations");
            if (!state.HasValue)
            {
                // Default used when the user has no stored limit.
                return 10;
            }
            return state.Value;
        }

        public IServiceCaller<IEnumerable<IExamination>> GetExaminationsServiceCaller(HiXObjectReference templateId)
        {
            IHasServiceCallDefinition<ExchangeCollection> examinationsDefinition = new GetExaminationsServiceCallDefinition(DateTime.Now.AddDays(-10000),
                DateTime.Now,
                templateId,
                GetMaxNumberOfExaminationsForUser());
            return Factory.CreateCollectionServiceCaller<IExamination, Examination>(examinationsDefinition);
        }

        public Task<bool> IsExaminationsServiceCallerAvailableAsync()
        {
            // Availability depends on the server supporting the examinations call definition.
            return VersionChecker.IsAvailableAsync<GetExaminationsServiceCallDefinition>();
        }

        public IServiceCaller<string> GetExamionationSequenceSettingServiceCaller()
        {
            IServiceCallDefinition<string> examinationSequenceDefinition = new GetExaminationSequenceSettingServiceCallDefinition();
            return Factory.CreateServiceCaller(examinationSequenceDefinition);
        }
    }
}
