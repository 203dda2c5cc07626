using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using ZenreNor.MacAllan;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Data.Images.Models.Has;
using ZenreNor.Mobile.Core.Services.Interface;
using Xamarin.Forms;

namespace ZenreNor.Mobile.Core.XF.Application
{
    /// <summary>
    /// A shell entry (tab, more item or option) that executes an <see cref="ActionLink"/>. The link
    /// is built from the uri and the link parameters once the configure call has run.
    /// </summary>
    public class ShellAction : BindableObject, IShellAction, IOverviewTypeProvider
    {
        private readonly string _uri;
        private readonly Func<ShellAction, Task> _initialization;
        private object[] _linkParameters = new object[0];
        private Func<Task<bool>> _condition;
        private Func<Task> _preparation;
        private IReadOnlyCollection<string> _refreshOnClassIds;

        /// <summary>
        /// Creates an action without uri or configuration; the link is set by the caller.
        /// </summary>
        protected internal ShellAction()
        {
        }

        /// <summary>
        /// Creates an action for the given uri without further configuration.
        /// </summary>
        public ShellAction(string uri)
            : this(_ => { }, uri)
        {
        }

        /// <summary>
        /// Creates an action for the given uri; <paramref name="configure"/> runs on initialization.
        /// </summary>
        public ShellAction(Action<ShellAction> configure, string uri)
            : this(a =>
            {
                configure(a);
                return Task.CompletedTask;
            }, uri)
        {
        }

        /// <summary>
        /// Creates an action for the given uri; <paramref name="configure"/> runs on initialization.
        /// </summary>
        public ShellAction(Func<ShellAction, Task> configure, string uri)
        {
            _initialization = configure ?? throw new ArgumentNullException(nameof(configure));
            _uri = uri;
            Id = uri;
        }

        #region Properties

        /// <summary>
        /// The link this action executes; null until it is set or the action is initialized.
        /// </summary>
        public ActionLink Link { get; private set; }

        /// <inheritdoc />
        public UniqueId RootId => Link?.UniqueId ?? default;

        /// <inheritdoc />
        public string Id { get; protected set; }

        /// <inheritdoc />
        public string Title
        {
            get => (string)GetValue(TitleProperty);
            set => SetValue(TitleProperty, value);
        }

        /// <inheritdoc />
        public string Detail
        {
            get => (string)GetValue(DetailProperty);
            set => SetValue(DetailProperty, value);
        }

        /// <inheritdoc />
        public string Subtitle { get; set; }

        /// <inheritdoc />
        public object Icon
        {
            get => GetValue(IconProperty);
            set => SetValue(IconProperty, value);
        }

        /// <inheritdoc />
        public bool HasIcon => Icon != null || (Link != null && Link.ImageId != Guid.Empty);

        /// <inheritdoc />
        public bool HasTitle => !string.IsNullOrEmpty(Title);

        /// <inheritdoc />
        public IReadOnlyCollection<string> RefreshOnClassIds => _refreshOnClassIds;

        /// <summary>
        /// The overview type registered for the linked action.
        /// </summary>
        OverviewType IOverviewTypeProvider.Type => Link == null ? OverviewType.Unspecified : OverviewTypeEngine.GetOverviewType(Link.Uri);

        #endregion

        #region Configuration

        /// <summary>
        /// Sets the link to execute; the title follows the link's text unless it was set.
        /// </summary>
        public void SetLink(ActionLink link)
        {
            Link = link;
            Id = Id ?? link.Uri;

            if (!IsSet(TitleProperty))
            {
                Title = link.Text;
            }
        }

        /// <summary>
        /// Sets the link to the action <paramref name="uri"/>; without parameters the ones given to
        /// <see cref="SetLinkParameters"/> are used.
        /// </summary>
        public void SetLink(string uri, params object[] parameters)
        {
            SetLink(ActionLinkFactory.Create(uri, parameters?.Length > 0 ? parameters : _linkParameters));
        }

        /// <summary>
        /// Sets the parameters the link is created with.
        /// </summary>
        public void SetLinkParameters(params object[] parameters)
        {
            _linkParameters = parameters ?? new object[] { null };
        }

        /// <summary>
        /// Sets the condition under which the action is available.
        /// </summary>
        public void SetCondition(Func<bool> condition)
        {
            _condition = () => Task.FromResult(condition());
        }

        /// <summary>
        /// Sets the asynchronous condition under which the action is available.
        /// </summary>
        public void SetCondition(Func<Task<bool>> condition)
        {
            _condition = condition;
        }

        /// <summary>
        /// Sets the work that fills the action's details; it runs on <see cref="Prepare"/> and on
        /// <see cref="RefreshAsync"/>.
        /// </summary>
        public void SetPreparation(Func<Task> preparation)
        {
            _preparation = preparation;
        }

        /// <summary>
        /// Sets the class ids whose committed changes refresh this action.
        /// </summary>
        public void SetRefreshOnClassIds(params string[] classIds)
        {
            _refreshOnClassIds = classIds;
        }

        #endregion

        #region Behaviour

        /// <summary>
        /// Runs the configure call, then creates the link from the uri when none was set and loads
        /// the icon of the linked action.
        /// </summary>
        protected virtual async Task InitializeAsync()
        {
            if (_initialization != null)
            {
                await _initialization(this);
            }

            if (Link == null && !string.IsNullOrEmpty(_uri))
            {
                SetLink(_uri);
            }

            if (Link != null && !IsSet(IconProperty) && Link.ImageId != Guid.Empty)
            {
                Icon = await GetIconAsync();
            }
        }

        /// <summary>
        /// Available when there is a link, the condition holds and the link can execute.
        /// </summary>
        protected virtual async Task<bool> IsAvailableAsync()
        {
            if (Link == null)
            {
                return false;
            }

            if (_condition != null && !await _condition())
            {
                return false;
            }

            return await Link.CanExecuteAsync();
        }

        /// <summary>
        /// Executes the link with this action as root, so a view it already shows is reactivated.
        /// </summary>
        protected virtual async Task ExecuteAsync()
        {
            using (Link.UseAsRootUniqueId())
            {
                await Link.ExecuteAsync();
            }
        }

        /// <summary>
        /// Executes the link with this action as root and returns its result.
        /// </summary>
        protected virtual async Task<T> ExecuteAsync<T>()
        {
            using (Link.UseAsRootUniqueId())
            {
                return await Link.ExecuteAsync<T>();
            }
        }

        /// <inheritdoc />
        public void Execute()
        {
            using (Link.UseAsRootUniqueId())
            {
                Link.Execute();
            }
        }

        /// <inheritdoc />
        public T Execute<T>()
        {
            using (Link.UseAsRootUniqueId())
            {
                return Link.Execute<T>();
            }
        }

        /// <inheritdoc />
        public Task<ImageValue> GetIconAsync()
        {
            if (Link == null || Link.ImageId == Guid.Empty)
            {
                return Task.FromResult<ImageValue>(null);
            }

            return ServiceLocator.Default.GetService<IImageService>().GetImageFromGuidAsync(Link.ImageId);
        }

        /// <summary>
        /// Starts the preparation without waiting for it.
        /// </summary>
        public void Prepare()
        {
            _preparation?.Invoke();
        }

        /// <inheritdoc />
        public Task RefreshAsync()
        {
            return _preparation?.Invoke() ?? Task.CompletedTask;
        }

        Task IShellAction.InitializeAsync() => InitializeAsync();

        Task<bool> IShellAction.IsAvailableAsync() => IsAvailableAsync();

        Task IShellAction.ExecuteAsync() => ExecuteAsync();

        Task<T> IShellAction.ExecuteAsync<T>() => ExecuteAsync<T>();

        #endregion

        #region Bindable Properties

        /// <summary>
        /// Bindable property of <see cref="Title"/>.
        /// </summary>
        public static readonly BindableProperty TitleProperty = BindableProperty.Create(nameof(Title), typeof(string), typeof(ShellAction));

        /// <summary>
        /// Bindable property of <see cref="Detail"/>.
        /// </summary>
        public static readonly BindableProperty DetailProperty = BindableProperty.Create(nameof(Detail), typeof(string), typeof(ShellAction));

        /// <summary>
        /// Bindable property of <see cref="Icon"/>.
        /// </summary>
        public static readonly BindableProperty IconProperty = BindableProperty.Create(nameof(Icon), typeof(object), typeof(ShellAction));

        #endregion
    }
}
