/*
 * Builds service callers for programs, program resource maps and the current user's specialisms,
 * filtered by a physician or specialism and a date where the method takes them. Callers are
 * returned without being run. The two availability methods ask the VersionChecker whether a
 * definition type is supported, so support can be checked before a caller is built and run.
 */
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Modules.ResourcePlanning.Publics.Models;
using ZenreNor.Mobile.Modules.ResourcePlanning.Publics.Repositories;
using ZenreNor.Mobile.Modules.ResourcePlanning.ServiceCallDefinitions;
using ZenreNor.Mobile.Modules.SystemResources.Models;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using IProgram = ZenreNor.Mobile.Modules.ResourcePlanning.Publics.Models.IProgram;
using Program = ZenreNor.Mobile.Modules.ResourcePlanning.Models.Program;

namespace ZenreNor.Mobile.Modules.ResourcePlanning.Repositories
{
    public class ProgramRepository : Repository, IProgramRepository
    {
        public IServiceCaller<IEnumerable<IProgram>> GetProgramsForPhysicianAndDate(IObjectModel physician, DateTime date)
        {
            // Unlike the other methods, this one takes any IObjectModel as the physician; only its
            // ObjectId is used.
            return Factory.CreateCollectionServiceCaller<IProgram, Program>(
                new GetProgramsForPhysicianAndDateServiceCallDefinition(physician.ObjectId, date));
        }

        public IServiceCaller<IEnumerable<IProgram>> GetProgramsForSpecialismAndDate(SystemResources.Publics.Models.ISpecialism specialism, DateTime date)
        {
            return Factory.CreateCollectionServiceCaller<IProgram, Program>(
                new GetProgramsForSpecialismAndDateServiceCallDefinition(specialism.ObjectId, date));
        }

        /// <summary>
        /// Awaits the check and returns its result; the resource-map check below returns the task
        /// directly instead, with the same outcome for callers.
        /// </summary>
        public async Task<bool> IsGetProgramsForSpecialismAndDateServiceCallerAvailableAsync()
        {
            return await VersionChecker.IsAvailableAsync<GetProgramsForSpecialismAndDateServiceCallDefinition>();
        }

        /// <summary>
        /// Takes no filter: the definition asks the service for the current user's specialisms,
        /// which are mapped into Specialism models.
        /// </summary>
        public IServiceCaller<IEnumerable<SystemResources.Publics.Models.ISpecialism>> GetSpecialismsForCurrentUser()
        {
            return Factory.CreateCollectionServiceCaller<SystemResources.Publics.Models.ISpecialism, Specialism>(
                new GetSpecialismsForCurrentUserServiceCallDefinition());
        }

        public IServiceCaller<IEnumerable<Publics.Models.IProgramResourceMap>> GetProgramResourceMapsForPhysicianAndDate(SystemResources.Publics.Models.IPhysician physician, DateTime date)
        {
            // Results are typed as IProgramResourceMap and built as the module's
            // ProgramResourceMap model, keyed only by the physician's ObjectId and the date.
            return Factory.CreateCollectionServiceCaller<IProgramResourceMap, Models.ProgramResourceMap>(
                new GetProgramResourceMapsForPhysicianAndDateServiceCallDefinition(physician.ObjectId, date));
        }

        public IServiceCaller<IEnumerable<Publics.Models.IProgramResourceMap>> GetProgramResourceMapsForSpecialismAndDate(SystemResources.Publics.Models.ISpecialism specialism, DateTime date)
        {
            return Factory.CreateCollectionServiceCaller<IProgramResourceMap, Models.ProgramResourceMap>(
                new GetProgramResourceMapsForSpecialismAndDateServiceCallDefinition(specialism.ObjectId, date));
        }


        /// <summary>
        /// Answers by checking the physician-and-date resource-map definition type with the
        /// VersionChecker.
        /// </summary>
        public Task<bool> IsProgramResourceMapCollectionServiceCallerAvailableAsync()
        {
            return VersionChecker.IsAvailableAsync<GetProgramResourceMapsForPhysicianAndDateServiceCallDefinition>();
        }
    }
}
