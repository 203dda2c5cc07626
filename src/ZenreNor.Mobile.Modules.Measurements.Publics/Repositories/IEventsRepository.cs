using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Modules.Measurements.Publics.Models;
using ZenreNor.PlatformServices.Shared.Protocol.Filters;
using ZenreNor.PlatformServices.Shared.Protocol;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace ZenreNor.Mobile.Modules.Measurements.Publics.Repositories {
  /// <summary>
  /// LowLevelRepository  for the MEDIGRAM.SessionAccess service
  /// to perform actions concerning all Events concerns
  /// </summary>
  public interface IEventsRepository : IRepository {
    /// <summary>
    /// Reports whether the server offers the event functions, and completes with false when it does
    /// not. Check this before building any of the service callers below, since each one depends on
    /// those functions.
    /// </summary>
    Task<bool> IsEventsAvailable();

    /// <summary>
    /// Call My_ShowEventsMenuItem
    /// 'Indicates whether the menu share 'Events' should be displayed, based on the test in the My_Functions 
    /// dll: MEDIGRAM/PLATFORMSERVICES.FUNCTIONS/EVENTVIEW/ShowEventsMenu
    /// defined in the environment file: [mediGRAM]/Environment/Current/MediGRAM/MediGRAM.functions.config
    /// Context: Session
    /// </summary>
    IServiceCaller<bool> ShowEventsMenuItemServiceCaller();

    /// <summary>
    /// Call My_GetEventCount
    /// Returns the number of events the user is allowed to see in the specified time frame.
    /// The userId, departmentId and gmsId are added internally as HiXObjects.
    /// 
    /// Context: Session
    /// </summary>
    IServiceCaller<int> GetEventCountServiceCaller(
      HiXObjectReference dataObjectId,
      HiXCollectionReference categoryIds,
      DateTime from,
      DateTime to,
      FilterSet filterSet = null);

    /// <summary>
    /// Call My_GetEvents 
    /// Returns a collection of objects containing the data of the events the user
    /// is able to view (when empty string or id not found everything is show)
    /// 
    /// Context: Session
    /// </summary>
    IServiceCaller<IEnumerable<ISessionEvent>> GetEventsServiceCaller(
      HiXObjectReference dataObjectId,
      HiXCollectionReference categoryIds,
      DateTime from,
      DateTime to,
      string dataTemplate = null,
      string viewName = null,
      FilterSet filterSet = null,
      SortOptionItems sortOptions = null);

    /// <summary>
    /// Returns the event types for a data object within the from/to window. Unlike the event and
    /// count callers, it takes no category collection, so categories do not narrow the result. The
    /// data template, view, filter and sort arguments are optional and default to null.
    /// </summary>
    IServiceCaller<IEnumerable<IEventType>> GetEventTypesServiceCaller(
      HiXObjectReference dataObjectId,
      DateTime from,
      DateTime to,
      string dataTemplate = null,
      string viewName = null,
      FilterSet filterSet = null,
      SortOptionItems sortOptions = null);

    /// <summary>
    /// Call My_GetEvent
    /// Returns a single event which contains its id and data defined by the dataTemplate and viewName.
    /// 
    /// Context: Session
    /// </summary>
    IServiceCaller<ISessionEvent> GetEventServiceCaller(
      HiXObjectReference eventId,
      string dataTemplate = null,
      string viewName = null);

    /// <summary>
    /// Call My_GetAction
    /// Returns a single action which contains data defined by the dataTemplate and viewName.
    /// 
    /// Context: Session
    /// </summary>
    IServiceCaller<IActionObject> GetActionServiceCaller(
      HiXObjectReference actionId,
      string dataTeplate = null,
      string viewName = null);
  }
}
