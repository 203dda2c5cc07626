/*
 * Builds core Xamarin.Forms controls on the app's main loop through AppFixture.OnLoop and checks
 * what field binding and the model presenter leave on them. PlainField carries a fixed value of a
 * chosen field type. PendingImageField holds its image back until the test completes or cancels
 * its Load source, which lets a test decide the order in which two loads end. Each control is
 * created and bound in one OnLoop call and read in a later one, so work the binder queued on the
 * loop has run before anything is asserted.
 */
using System.Threading;
using System.Threading.Tasks;
using Xunit;
using Xamarin.Forms;
using ZenreNor.Mobile.Core;
using ZenreNor.Mobile.Core.Data;
using ZenreNor.Mobile.Core.Data.Has;
using ZenreNor.Mobile.Core.Data.Images;
using ZenreNor.Mobile.Core.Data.Images.Models;
using ZenreNor.Mobile.Core.Data.Images.Models.Has;
using ZenreNor.Mobile.Core.XF.Presentation.Controls;
using ZenreNor.Mobile.Core.XF.Presentation.FieldBinders;
using ZenreNor.PlatformServices.Allergy.Contracts;
using ZenreNor.PlatformServices.Shared.Protocol;

namespace ZenreNor.Tests.Core
{
    /// <summary>Reads a model that is not there (no record).</summary>
    public sealed class NoRecordDefinition : HasServiceCallDefinition<IAllergyServiceAsync, IObjectModel>
    {
        protected override ClientActionHelperLevel Level => ClientActionHelperLevel.User;

        /// <summary>
        /// Returns a completed task with null, so a caller built on this definition reads no model;
        /// only the caller instance is used.
        /// </summary>
        protected override Task<IObjectModel> ExecuteCallAsync(ServiceCallContext context) => Task.FromResult<IObjectModel>(null);
    }

    /// <summary>A field of a model with its value, as a form shows it.</summary>
    public sealed class PlainField : CustomObjectModelField<object>
    {
        public PlainField(string name, ExchangeFieldValueType type, object value) : base(name, type, value) { }

        public override bool? IsRequired => false;

        public override string Tooltip => null;
    }

    /// <summary>An image field (its own clone) whose image arrives when the test ends its load.</summary>
    public sealed class PendingImageField : CustomObjectModelField<object>, IImageObjectModelField, System.ICloneable
    {
        public PendingImageField() : base("Scan", ExchangeFieldValueType.Image, null) { }

        public TaskCompletionSource<ImageValue> Load { get; } = new TaskCompletionSource<ImageValue>();

        public override bool? IsRequired => false;

        public override string Tooltip => null;

        public bool UseCache { get; set; }

        public ImageValue ImageSource { get; private set; }

        public HiXImageValue OriginalImageValue => null;

        public bool IsInitialized => ImageSource != null;

        /// <summary>
        /// Returns itself, so any clone taken of the field shares this Load source and ImageSource.
        /// </summary>
        public object Clone() => this;

        /// <summary>
        /// Awaits the test-controlled Load task and stores its result in ImageSource, which also
        /// makes IsInitialized true; a cancelled Load makes this await throw TaskCanceledException
        /// and leaves ImageSource unset.
        /// </summary>
        public async Task<ImageValue> ObtainImageAsync(ImageOptions imageOptions, CancellationToken cancellationToken = default) => ImageSource = await Load.Task;
    }

    /// <summary>
    /// The core's field controls as a form builds them on the main loop: a field bound to its control through
    /// <see cref="FieldBinding"/>, a model presenter given its service caller.
    /// </summary>
    [Collection(CoreApp.Collection)]
    public sealed class PresentationTests
    {
        /// <summary>
        /// Fixed image bytes that the tests wrap in HiXImageValue or ImageValue.
        /// </summary>
        private static readonly byte[] Png = System.Convert.FromBase64String("iVBORw0KGgoAAAANSUhEUgAAAAEAAAABCAYAAAAfFcSJAAAADUlEQVR42mP8z8BQDwAEhQGAhKmMIQAAAABJRU5ErkJggg==");

        private readonly AppFixture _app;

        public PresentationTests()
        {
            CoreApp.EnsureStarted();
            // A fresh AppFixture for each test, besides the one CoreApp started; its OnLoop and Do
            // calls drive the main loop.
            _app = new AppFixture();
        }

        [Fact]
        public void ModelPresenterGivesBackItsServiceCaller()
        {
            var caller = ServiceCallerFactory.Default.CreateServiceCaller(new NoRecordDefinition());

            var read = _app.OnLoop(() =>
            {
                var presenter = new ModelPresenter();
                // Set through the bindable property and read back through the ServiceCaller
                // accessor; Assert.Same shows the accessor returns that same instance.
                presenter.SetValue(ModelPresenter.ServiceCallerProperty, caller);
                return Task.FromResult((object)presenter.ServiceCaller);
            });

            Assert.Same(caller, read);
        }

        [Fact]
        public void ImageFieldKeepsTheImageItIsBoundTo()
        {
            var control = _app.OnLoop(() =>
            {
                var image = new CachedImage();
                // The field holds the image bytes directly, so no later load is needed for the
                // control to get a source.
                FieldBinding.SetField(image, new PlainField("Scan", ExchangeFieldValueType.Image, new HiXImageValue(Png)));
                return Task.FromResult(image);
            });

            // The screen is printed once the loop is idle, so whatever the binder queued has run.
            var (source, placeholder) = _app.OnLoop(() => Task.FromResult((control.Source, control.LoadingPlaceholder)));
            Assert.IsType<StreamImageSource>(source);
            Assert.NotNull(placeholder);
        }

        [Fact]
        public void ImageFieldKeepsTheImageItIsBoundToInAPlainImage()
        {
            var control = _app.OnLoop(() =>
            {
                var image = new Image();
                FieldBinding.SetField(image, new PlainField("Scan", ExchangeFieldValueType.Image, new HiXImageValue(Png)));
                return Task.FromResult(image);
            });

            Assert.IsType<StreamImageSource>(_app.OnLoop(() => Task.FromResult(control.Source)));
        }

        [Fact]
        public void BooleanFieldShowsItsRadioImage()
        {
            var control = _app.OnLoop(() =>
            {
                var image = new CachedImage();
                FieldBinding.SetField(image, new PlainField("Done", ExchangeFieldValueType.Boolean, true));
                return Task.FromResult(image);
            });

            var source = _app.OnLoop(() => Task.FromResult(control.Source));
            // The as cast yields null for any other ImageSource type, so a wrong source fails the
            // comparison with a null file name rather than an invalid cast.
            Assert.Equal("ic_radiobox_checked.png", (source as FileImageSource)?.File);
        }

        [Fact]
        public void BooleanFieldIsNoLongerLoadingOnceBound()
        {
            var control = _app.OnLoop(() =>
            {
                var image = new CachedImage();
                FieldBinding.SetField(image, new PlainField("Done", ExchangeFieldValueType.Boolean, true));
                return Task.FromResult(image);
            });

            // Read in a later loop step than the binding, so any state change the binder posted
            // has been applied.
            Assert.False(_app.OnLoop(() => Task.FromResult(control.IsLoading)));
        }

        [Fact]
        public void ImageFieldWithItsBytesIsNoLongerLoadingOnceBound()
        {
            var (cached, plain) = _app.OnLoop(() =>
            {
                var cachedImage = new CachedImage();
                var image = new Image();
                FieldBinding.SetField(cachedImage, new PlainField("Scan", ExchangeFieldValueType.Image, new HiXImageValue(Png)));
                FieldBinding.SetField(image, new PlainField("Scan", ExchangeFieldValueType.Image, new HiXImageValue(Png)));
                return Task.FromResult((cachedImage, image));
            });

            // Both controls are read in one loop step, and either one still loading fails the
            // assertion.
            Assert.False(_app.OnLoop(() => Task.FromResult(cached.IsLoading || plain.IsLoading)));
        }

        [Fact]
        public void AnEarlierFieldsFailedLoadLeavesTheImageOfTheFieldBoundAfterIt()
        {
            // Two separate fields are bound in turn to the same Image, so the later binding is the
            // one whose image the control should keep.
            var (first, second) = (new PendingImageField(), new PendingImageField());
            var control = _app.OnLoop(() =>
            {
                var image = new Image();
                FieldBinding.SetField(image, first);
                FieldBinding.SetField(image, second);
                return Task.FromResult(image);
            });

            // Each load ends in a step on the main loop, which returns once the work it posts is done.
            _app.OnLoop(() => Task.FromResult(second.Load.TrySetResult(new ImageValue(null, Png))));
            _app.OnLoop(() => Task.FromResult(first.Load.TrySetCanceled()));
            Assert.IsType<StreamImageSource>(_app.OnLoop(() => Task.FromResult(control.Source)));
        }

        [Fact]
        public void ASectionsSecondaryToolbarItemChosenFromItsSheetRuns()
        {
            var chosen = false;
            _app.OnLoop(() =>
            {
                var section = new SectionView();
                // The command only sets a captured flag, so chosen turns true only if this item's
                // Command ran.
                section.ToolbarItems.Add(new ToolbarItem { Text = "Archive section", Order = ToolbarItemOrder.Secondary, Command = new Command(() => chosen = true) });
                // Opens the sheet of secondary items inside the loop step; the item is picked from
                // that sheet by the Do call below.
                section.ShowSecondaryToolbarItemsCommand.Execute(null);
                return Task.FromResult(0);
            });

            // Do picks the item by the text it shows on the sheet; chosen is read only after that
            // step returns.
            _app.Do("wait 10 Archive section", "Archive section");
            Assert.True(chosen);
        }
    }
}
