/*
 * Builds the global floating action button items for a patient. It loads the current user's
 * persisted recent-search items, asks the shell service for the patient's FAB actions, and turns
 * each action into a menu item added to the container in the order returned. Group actions become
 * group items holding one titled grouping per sub-group of available leaf actions. Executable
 * groups also run their own action and open their sub-menu through a separate expand command.
 * Items are matched against the persisted recent items by Uri and Title to fill the container's
 * recent actions, and BindText and BindIcon tie each item's text and icon to its action.
 */
using ZenreNor.Mobile.Core.Commands;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Models;
using ZenreNor.Mobile.Core.Services.Interface;
using ZenreNor.Mobile.Core.XF.Application.Services;
using ZenreNor.Mobile.Core.XF.Application.Shell;
using ZenreNor.Mobile.Core.XF.Presentation.Controls;
using ZenreNor.Mobile.Core.XF.Presentation.Controls.Interfaces;
using ZenreNor.Mobile.Core.XF.Presentation.Converters;

using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Threading.Tasks;

namespace ZenreNor.Mobile.Core.XF.Application
{
	/// <summary>
	/// FloatingActionBuilder is static class that builds the global FAB items for a patient container.
	/// </summary>
	static class FloatingActionBuilder
	{
		#region methods

		/// <summary>
		/// Creates global floating action button items
		/// </summary>
		/// <param name="patientContainer">Inputted patient container</param>
		/// <returns>The task that creates the global FAB items</returns>
		internal static async Task CreateGlobalFloatingActionButtonItemsAsync(PatientActionContainer patientContainer)
		{
			// The tracer scope covers the whole build and is disposed when the using block ends,
			// including when an awaited call throws.
			using (ShellTracer.Start("FAB"))
			{
				IPersistencyService persistencyService = ServiceLocator.Default.GetService<IPersistencyService>();

				// If nothing is stored under this key, or the stored wrapper is null, an empty
				// collection is used, so no item is marked as recent.
				ObservableCollection<IFloatingActionButtonItem> recentSearchedItems = persistencyService.GetObjectForCurrentUser<PersistedWrapper, PersistedFloatingActionButtonItems>("RecentSearchesFab")?.Items
					?? new ObservableCollection<IFloatingActionButtonItem>();

				IShellService shellService = ServiceLocator.Default.GetService<IShellService>();

				IReadOnlyList<IShellAction> globalActions = await shellService.GetPatientFABActionsAsync(patientContainer.Patient);

				foreach (IShellAction action in globalActions)
				{
					// The concrete group types are tested before the general interface, so plain
					// actions reach only the last branch; a null element matches no branch and is
					// skipped.
					if (action is ShellGroupAction group)
					{
						// The group is initialized before its Title and children are read. Unlike
						// leaf actions, the group itself is not checked for availability and is
						// always added.
						await ((IShellAction)group).InitializeAsync();

						// The command casts its parameter to IGroupedFloatingActionButtonItems and
						// the sheet page to FabSheetContentPage; either cast throws if the runtime
						// types differ.
						FloatingActionButtonGroupItem groupAsItem = new FloatingActionButtonGroupItem(true)
						{
							Title = group.Title,
							Command = new Command(obj =>
							{
								((FabSheetContentPage)ServiceLocator.Default.GetService<ISheetService>().GetPage()).DisplayFabSubMenu(
									(IGroupedFloatingActionButtonItems)obj);
							})
						};

						foreach (IShellAction subAction in await group.ShellActions.ToListAsync())
						{
							// Every child of a group is cast to ShellGroupAction, so a child of
							// another type throws InvalidCastException and stops the whole build.
							ShellGroupAction subGroups = (ShellGroupAction)subAction;
							await ((IShellAction)subGroups).InitializeAsync();

							List<IFloatingActionButtonItem> subGroupList = new List<IFloatingActionButtonItem>();
							foreach (IShellAction subActions in await subGroups.ShellActions.ToListAsync())
							{
								await subActions.InitializeAsync();
								// Unavailable leaves are left out; a sub-group whose leaves are
								// all unavailable is still added as an empty grouping.
								if (await subActions.IsAvailableAsync())
								{
									FloatingActionButtonItem subAction1 = new FloatingActionButtonItem(true)
									{
										Uri = subActions.Id,
										Command = new ShowViewCommand(_ => subActions.ExecuteAsync()),
										CommandParameter = subActions
									}.BindText("Title", subActions).BindIcon("Icon", subActions);

									subGroupList.Add(subAction1);
								}
							}

							// The grouping key is the sub-group's Title as read after its
							// initialization, so it does not follow later title changes.
							groupAsItem.GroupedFloatingActionButtonItems.Add(new ObservableGrouping<string, IFloatingActionButtonItem>(subGroups.Title, subGroupList));
						}

						// The Title assigned above is a one-time copy; these bindings keep text
						// and icon in step with the group's properties afterwards.
						groupAsItem.BindText("Title", group).BindIcon("Icon", group);

						// In this branch only the group item is checked against the recent items;
						// its leaf items are not.
						DetermineRecentSearchedItems(patientContainer, recentSearchedItems, groupAsItem);

						patientContainer.AddGlobalAction(groupAsItem);
					}
					else if (action is ExecuteShellGroupAction executeShellGroupAction)
					{
						await ((IShellAction)executeShellGroupAction).InitializeAsync();

						// Command runs the group's own action, while ExpandCommand opens its
						// sub-menu in the FAB sheet.
						ExecutableFloatingActionButtonGroupItem executableFABGroupItem =
							new ExecutableFloatingActionButtonGroupItem(true)
							{
								Uri = executeShellGroupAction.Id,
								Title = executeShellGroupAction.Title,
								Command = new ShowViewCommand(_ => ((IShellAction)executeShellGroupAction).ExecuteAsync()),
								CommandParameter = executeShellGroupAction,
								ExpandCommand = new Command(obj =>
									((FabSheetContentPage)ServiceLocator.Default.GetService<ISheetService>().GetPage()).DisplayFabSubMenu(
										(IGroupedFloatingActionButtonItems)obj))
							}.BindText("Title", executeShellGroupAction).BindIcon("Icon", executeShellGroupAction);

						foreach (IShellAction shellActions in
							await executeShellGroupAction.ShellActions.ToListAsync())
						{
							ShellGroupAction subGroups = (ShellGroupAction)shellActions;
							await ((IShellAction)subGroups).InitializeAsync();

							List<IFloatingActionButtonItem> subGroupList = new List<IFloatingActionButtonItem>();

							foreach (var subAction in await subGroups.ShellActions.ToListAsync())
							{
								await subAction.InitializeAsync();

								if (await subAction.IsAvailableAsync())
								{
									FloatingActionButtonItem subAction1 = new FloatingActionButtonItem(true)
									{
										Uri = subAction.Id,
										Command = new ShowViewCommand(_ => subAction.ExecuteAsync()),
										CommandParameter = subAction
									}.BindText("Title", subAction);

									subAction1.BindIcon("Icon", subAction);

									subGroupList.Add(subAction1);

									// Here each available leaf is checked against the recent items
									// individually, unlike leaves of a plain group.
									DetermineRecentSearchedItems(patientContainer, recentSearchedItems, subAction1);
								}
							}

							executableFABGroupItem.GroupedFloatingActionButtonItems.Add(
								new ObservableGrouping<string, IFloatingActionButtonItem>(subGroups.Title, subGroupList));
						}

						executableFABGroupItem.BindText("Title", executeShellGroupAction).BindIcon("Icon", executeShellGroupAction);

						DetermineRecentSearchedItems(patientContainer, recentSearchedItems, executableFABGroupItem);

						patientContainer.AddGlobalAction(executableFABGroupItem);
					}
					else if (action is IShellAction shellAction)
					{
						await shellAction.InitializeAsync();

						// An unavailable top-level action produces no item at all, so it can never
						// appear in global or recent actions.
						if (await shellAction.IsAvailableAsync())
						{
							FloatingActionButtonItem fabItem =
								new FloatingActionButtonItem(true)
								{
									Uri = shellAction.Id,
									Command = new ShowViewCommand(_ => shellAction.ExecuteAsync()),
									CommandParameter = shellAction
								}.BindText("Title", shellAction).BindIcon("Icon", shellAction);

							DetermineRecentSearchedItems(patientContainer, recentSearchedItems, fabItem);

							patientContainer.AddGlobalAction(fabItem);
						}
					}
				}
			}
		}

		/// <summary>
		/// DetermineRecentSearchedItems adds the actions that are searched recently to the recent actions of the inputted <paramref name="patientContainer"/>.
		/// </summary>
		/// <param name="patientContainer">Inputted patient container</param>
		/// <param name="recentItems">Inputted recent actions container</param>
		/// <param name="floatingActionButtonItem">Inputted floatingActionButton</param>
		private static void DetermineRecentSearchedItems(PatientActionContainer patientContainer,
			ObservableCollection<IFloatingActionButtonItem> recentItems, IFloatingActionButtonItem floatingActionButtonItem)
		{
			// The loop does not stop at the first match. If the persisted list holds two entries
			// with the same Uri and Title, AddRecentAction is called twice for the same item.
			foreach (IFloatingActionButtonItem floatingActionButton in recentItems)
			{
				// Both Uri and Title must be equal. An item whose Title differs from the persisted
				// one, for example after a language change, is not treated as recent.
				if (floatingActionButton.Uri == floatingActionButtonItem.Uri && floatingActionButton.Title == floatingActionButtonItem.Title)
				{
					patientContainer.AddRecentAction(floatingActionButtonItem);
				}
			}
		}

		/// <summary>
		/// Binds the item's text, and with it its title, to <paramref name="path"/> on <paramref name="source"/>.
		/// </summary>
		/// <returns>The item, so calls can be chained.</returns>
		internal static T BindText<T>(this T item, string path, object source) where T : Xamarin.Forms.MenuItem
		{
			// The binding names its source explicitly, so it works without the item's
			// BindingContext; the path is resolved as a property on that source.
			item.SetBinding(Xamarin.Forms.MenuItem.TextProperty, new Xamarin.Forms.Binding(path, source: source));
			return item;
		}

		/// <summary>
		/// Binds the item's icon to the image value at <paramref name="path"/> on <paramref name="source"/>.
		/// </summary>
		/// <returns>The item, so calls can be chained.</returns>
		internal static T BindIcon<T>(this T item, string path, object source) where T : Xamarin.Forms.MenuItem
		{
			// The converter turns the bound icon value into an ImageSource; without it the raw
			// property value would be assigned to the image property.
			item.SetBinding(Xamarin.Forms.MenuItem.IconImageSourceProperty, new Xamarin.Forms.Binding(path, converter: new ImageValueToImageSourceConverter(), source: source));
			return item;
		}

		#endregion
	}
}
