using ZenreNor.Mobile.Core.Data;
using System;
using System.Linq;

namespace ZenreNor.Mobile.Modules.Nutrition.Extensions
{
  /// <summary>
  ///   Extension methods voor <see cref="ObjectModel"/>.
  /// </summary>
  public static class ObjectModelExtensions
  {
    /// <summary>
    ///   Bepaalt of een object gepost is, ongeacht het objecttype.
    /// </summary>
    /// <param name="objectModel">Het <see cref="IObjectModel"/> om van te bepalen of deze al gepost is.</param>
    /// <returns>True als het object gepost is.</returns>
    public static bool IsPosted(this IObjectModel objectModel)
    {
      // Looks only at the first id, and treats an id containing no dash as posted.
      return objectModel.ObjectId.ObjectIds[0].IndexOf('-') == -1;
    }

    /// <summary>
    /// Geeft aan of het commando met <paramref name="commandName"/> kan worden uitgevoerd.
    /// </summary>
    /// <param name="model">De <see cref="ObjectModel"/>.</param>
    /// <param name="commandName">De naam van het te onderzoeken commando.</param>
    /// <returns>True als het commando kan worden uitgevoerd, anders False. Als het commando niet bestaat, dan Null.</returns>
    public static bool? CanExecuteCommand(this ObjectModel model, string commandName)
    {
      // The null-conditional applies only to model; a null DataSource or command collection still
      // throws. A command that cannot be found gives null rather than false.
      var command = model?.DataSource.ExchangeCommands.ValueOrDefault(commandName);
      return command == null ? (bool?)null : command.IsEnabled;
    }

    /// <summary>
    /// Haalt het enige (verwachtte) objectId op.
    /// </summary>
    /// <exception cref="InvalidOperationException">Kan enkel een objectId ophalen als het object met één id gepost is.</exception>
    /// <param name="model">De <see cref="ObjectModel"/>.</param>
    /// <returns>Het objectId.</returns>
    public static string GetObjectId(this ObjectModel model)
    {
      // Single throws when there are no ids or more than one.
      return model.ObjectId.ObjectIds.Single();
    }
  }
}
