namespace ZenreNor.Mobile.Core
{
    using ZenreNor.Mobile.Core.Data;
    using ZenreNor.Mobile.Core.Models;
    using ZenreNor.Mobile.Core.Mvvm;
    using System;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.Threading.Tasks;

    /// <summary>
    /// Type og Keyboard event
    /// </summary>
    /// <param name="height">Keyaboard height</param>
    public delegate void KeyboardEventHandler(object sender, double height);

    /// <summary>
    /// The possible values for a dialog result.
    /// </summary>
    public enum DialogResult
    {
        Cancel,
        Ok,
        Yes,
        No
    }

    /// <summary>
    /// The valid states of a dialog.
    /// </summary>
    public enum DialogState
    {
        Active,
        Dismissing,
        Inactive
    }

    /// <summary>
    /// Enumeration of the three remedies we support for getting a FlashMode.
    /// </summary>
    public enum CameraFlashMode
    {
        /// <summary>
        /// The camera decides whether to use the flash or not.
        /// </summary>
        Auto,

        /// <summary>
        /// Always use the flash.
        /// </summary>
        On,

        /// <summary>
        /// Never use the flash.
        /// </summary>
        Off,

        /// <summary>
        /// FlashMode is not available.
        /// </summary>
        NotAvailable = 99,
        TempOff,
    }

    /// <summary>
    /// Enumeration of the two cameras to use.
    /// </summary>
    public enum CameraPosition
    {
        /// <summary>
        /// The rear camera.
        /// </summary>
        Rear,

        /// <summary>
        /// The front camera.
        /// </summary>
        Front,
        Back,
    }

    /// <summary>
    /// Constants that can be used to specify zoom in platform specific camera implementations.
    /// </summary>
    public struct CameraZoom
    {
        /// <summary>
        /// Zoom the image 50% into the background.
        /// </summary>
        public const double ZoomOut = 0.5;

        /// <summary>
        /// Zoom 100% into the background image.
        /// </summary>
        public const double Default = 1;

        /// <summary>
        /// Zoom 200% into the background image.
        /// </summary>
        public const double ZoomIn = 2;
    }

    /// <summary>
    /// The result of the camera job.
    /// </summary>
    /// <typeparam name="TResult">Type type of the result</typeparam>
    public interface ICameraResult<TResult>
    {
        /// <summary>
        /// Gets a value indicating whether the camera job has succeeded or not.
        /// </summary>
        bool IsSucceeded { get; }

        /// <summary>
        /// Gets the result of the camera job.
        /// </summary>
        TResult Result { get; }
    }

    /// <summary>
    /// Enumerates the various types of data retrieval statuses that CDS server request's may return
    /// </summary>
    /// <remarks>
    /// Setting the DataRetrievalStatus property to a value less than DataRetrieved in your ViewModel
    /// initializer may cause the attached view to enter the loading stage.
    /// </remarks>
    [Obsolete]
    public enum CollectionRetrievalStatus
    {
        /// <summary>
        /// Data retrieval has not been initiated
        /// </summary>
        /// <remarks>
        /// It's recommended to set this value to Retrieving in your ViewModel Initializer. After the
        /// server returns a result, you should change this to DataRetrieved, or the view will remain
        /// in 'Retrieving' mode indefinetely.
        /// </remarks>
        DataRetrievalNotInitiated,

        /// <summary>
        /// The request to the server has been sent and the request has not received an answer yet
        /// </summary>
        DataRetrieving,

        /// <summary>
        /// Result from server contained no result
        /// </summary>
        /// <remarks>
        /// You should check your request and if you are able to view data in Zorgportaal with your
        /// current user. This happens when the server doesn't return a validation error, but returns
        /// an empty collection as a result indication that data could not be retrieved. If applicable,
        /// you could try enlarging the available access for your user from zorgportaal.
        /// </remarks>
        NoDataRetrieved,

        /// <summary>
        /// Data from server is retrieved, and the results are present
        /// </summary>
        DataRetrieved,

        /// <summary>
        /// Server returned a validation error, please check the ValidationResults property of the ViewModel and check if the sent request is receivable by the server
        /// </summary>
        DataRetrievalFaulted,

        /// <summary>
        /// Final page was reached when using the method FetchMoreItemsAsync
        /// </summary>
        DataRetrievalPagingFaulted,

        /// <summary>
        /// Data retrieved from fallback database
        /// </summary>
        Fallback
    }
}

namespace ZenreNor.Mobile.Core.Data
{
    /// <summary>
    /// Represents the different statuses of a data request to the server.
    /// The value of this enumeration is meant to be a general List/Collection status. Returns DataRetrieved even if results in SortOrderedList are zero.
    /// </summary>
    public enum DataRetrievalStatus
    {
        /// <summary>
        /// The request to the server has not been initiated.
        /// </summary>
        DataRetrievalNotInitiated,

        /// <summary>
        /// The request to the server has been sent and the request, it has not received an answer yet.
        /// </summary>
        RetrievingData,

        /// <summary>
        /// Data from server is retrieved, and the results are (zero or more) present.
        /// </summary>
        DataRetrieved,

        /// <summary>
        /// Server returned a validation error, please check the ValidationResults property of the ViewModel and check if the sent request is receivable by the server.
        /// </summary>
        DataRetrievalFaulted,

        /// <summary>
        /// Retieval from server is canceled, for example during a 'FetchMoreItemsAsync' server call.
        /// </summary>
        DataRetrievalCanceled,

        /// <summary>
        /// The server is reacheble and everything is ok, but the data sets are not available anymore, please refresh the screen.
        /// </summary>
        DataNotAvailable,
        Canceled,
        Cancelled,
        Connecting,
        DataLoaded,
        Downloaded,
        Error = DataRetrievalFaulted,
        Failed,
        Faulted,
        Finished,
        InProgress,
        Initiated,
        InsufficientData,
        Loading,
        NoConnection,
        NoData,
        NoResults,
        None,
        NotConfigured,
        NotInitialized,
        NotInitiated,
        NotReceived,
        NotRetrieved,
        NotSet,
        NotStarted,
        Retrieved,
        Retrieving,
        Succeeded,
        Success,
        Trying,
        Undetermined,
        WaitingForNewUri,
    }
}

namespace ZenreNor.Mobile.Core
{
    using System;
    using System.Threading.Tasks;

    /// <summary>
    /// Pin result
    /// </summary>
    public enum PinResult
    {
        /// <summary>
        /// The spelling "Succes" is part of the public API, so renaming it breaks callers and the
        /// switches that use it.
        /// </summary>
        Succes,
        TooShort,
        TooLong,
        TooSimple,
        NoMatch,
        /// <summary>
        /// Failure has no case of its own in GetPinMessage and falls back to the "PinNotAvailable"
        /// text.
        /// </summary>
        Failure
    }

    /// <summary>
    /// Log result.
    /// </summary>
    public enum LogLevel
    {
        /// <summary>
        /// Ordered from most to least severe. Changing the order changes any comparisons made on
        /// the numeric values.
        /// </summary>
        Unhandled,
        Error,
        Warning,
        Notice,
        Verbose,
    }

    /// <summary>
    /// Contains OverviewType
    /// </summary>
    public enum OverviewType
    {
        Unspecified,
        Standard,
        PatientSelection,
        App,
        Common,
        Default,
        Header,
        MyShiftBedOccupations,
        Numeric,
        Nutrition,
        OperatingRoom,
        Primary,
        Program,
        ProgramOld,
        Settings,
        Start,
        Survey,
        WhatsNew,
    }

    /// <summary>
    /// ToastType
    /// </summary>
    public enum ToastType
    {
        Info,
        Warning,
        Error,
        Success,
        Accessibility,
        Fail,
        LongDuration,
        NoAction,
    }

    public static class ToastDuration
    {
        /// <summary>
        /// Durations are in milliseconds, for example Long is 8000 ms, which is 8 seconds. Zero
        /// means the toast stays until it is dismissed.
        /// </summary>
        public const int Infinite = 0;
        public const int Long = 8000;
        public const int Medium = 6000;
        public const int Short = 4000;
    }

    /// <summary>
    /// Contains PlatformType
    /// </summary>
    public enum PlatformType
    {
        Apple,
        Android,
        Windows,
        UWP,
    }

    /// <summary>
    /// Contains DateDisplayFormat
    /// </summary>
    public enum DateDisplayFormat
    {
        /// <summary>
        /// DD-MM-YYYY
        /// </summary>
        Default,

        /// <summary>
        /// DD-MM-YYYY HH:mm
        /// </summary>
        DefaultWithTime,

        /// <summary>
        /// DD-MM-YYYY HH:mm:ss
        /// </summary>
        DefaultWithTimeIncludingSeconds,

        /// <summary>
        /// E. DDD DD MMMM YYYY
        /// </summary>
        Full,

        /// <summary>
        /// E, DDD DD MMMM yyYY HH:mm
        /// </summary>
        FullWithTime,

        /// <summary>
        /// E, DDD DD MMMM YYYY HH:mm:ss
        /// </summary>
        FullWithTimeIncludingSeconds,

        /// <summary>
        /// HH:mm
        /// </summary>
        TimeOnly,

        /// <summary>
        /// HH:mm:ss
        /// </summary>
        TimeOnlyIncludingSeconds,
        Current,
        Date,
        RelativeDate,
    }

    /// <summary>
    /// Contains application release mode
    /// </summary>
    public enum ApplicationReleaseMode
    {
        /// <summary>
        /// MDM marks a managed device release, as opposed to a Normal store release.
        /// </summary>
        Normal,
        MDM,
        Release,
    }

    /// <summary>
    /// Contains application user mode, can be more than one user at the single time.
    /// </summary>
    [Flags]
    public enum ApplicationUserMode
    {
        /// <summary>
        /// Its just a normal user.
        /// </summary>
        User = 0b0000,

        /// <summary>
        /// The current user is a tester within the apllication.
        /// </summary>
        Tester = 0b0001,

        /// <summary>
        /// The current user is a developer, can access to the main development options
        /// </summary>
        Developer = 0b0010,
        Advanced,
        BusinessCase,
        PowerUser,
        Test,
    }

    /// <summary>
    /// Specifies the different azure environments that can be used when authenticating via Microsoft AAD.
    /// </summary>
    public enum AzureEnvironment
    {
        Development,
        Acceptation,
        Production
    }

    /// <summary>
    /// Event handler of Azure authentication
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    /// <returns></returns>
    public delegate Task AsyncEventHandler<TEventArgs>(object sender, TEventArgs e) where TEventArgs : EventArgs;

    /// <summary>
    /// Represents the status of biometric sensor.
    /// This enumerations has been based on the Xamarin Biometric Authentication for Xamarin.Essentials.
    ///
    /// Original sources can be found at https://github.com/xamarin/Xamarin.Forms/blob/master/Xamarin.Essentials/Platforms/Xamarin.iOS/Classes/Biometric.shared.cs#L11
    /// </summary>
    public enum BiometricStatus
    {
        /// <summary>
        /// The biometric authentication is available.
        /// </summary>
        BiometricAuthenticationAvailable,

        /// <summary>
        /// The biometric hardware is not available on the devices to use.
        /// </summary>
        SensorNotAvailable,

        /// <summary>
        /// The device does not have support biometrics.
        /// </summary>
        IdentifierNotEnrolled,

        /// <summary>
        /// No passcode is set on the device.
        /// </summary>
        LockScreenNotSet,

        /// <summary>
        /// The biometric failed. Usually occurs when the Touch Id registers more than 5 failed attempts.
        /// </summary>
        BiometricAuthenticationNotAvailable,

        /// <summary>
        /// Requires API 23+ for Android Marshmallow or higher.
        /// </summary>
        APITooLow,

        /// <summary>
        /// Face ID is turned off for this app.
        /// </summary>
        FaceIdTurnedOff,
        Available,
        NotEnrolled,
        ScreenLockUnsupported,
        Unknown,
        Unsupported,
        UnsupportedOsVersion,
    }

    /// <summary>
    /// Represents the type of biometric that is supported.
    /// </summary>
    public enum BiometricType
    {
        /// <summary>
        /// There is not biometric avaiable on the device.
        /// </summary>
        None,

        /// <summary>
        /// There is a Touch Id is available.
        /// </summary>
        TouchId,

        /// <summary>
        /// There is a Face Id is available.
        /// </summary>
        FaceId,

        /// <summary>
        /// There is a Fingerprint is available.
        /// </summary>
        Fingerprint,

        /// <summary>
        /// There is a Windows Hello is available.
        /// </summary>
        WindowsHello,
    }

    /// <summary>
    /// The selection modes of an extended list view.
    /// </summary>
    public enum ExtendedListViewSelectionMode
    {
        /// <summary>
        /// No items can be selected.
        /// </summary>
        None,

        /// <summary>
        /// A single item can be selected.
        /// </summary>
        Single,

        /// <summary>
        /// Multiple items can be selected.
        /// </summary>
        Multiple,

        /// <summary>
        /// A single item can be selected and is passed to a command.
        /// </summary>
        SingleToCommand,
        Command,
        SingleRdioButton,
        SingleSelect,
    }

    /// <summary>
    /// The type of view to show after scanning a patient.
    /// </summary>
    public enum PatientScanViewType
    {
        /// <summary>
        /// Shows the dossier of the patient.
        /// </summary>
        Dossier,

        /// <summary>
        /// Shows the administration of the patient.
        /// </summary>
        Administration,

        /// <summary>
        /// Shows the activity plan of the patient.
        /// </summary>
        ActivityPlan = Dossier,
        MedicationAdministrations = Administration,
        PatientDossier = Dossier,
    }
}

namespace ZenreNor.Mobile.Core.Authentication
{
    /// <summary>
    /// Enum to represent the result of the authentication to the server.
    /// </summary>
    public enum AuthenticationStateResult
    {
        /// <summary>
        /// There is no integrated security for this Azure user.
        /// </summary>
        NoAADEnrollment,
        /// <summary>
        /// The authentication failed at the Azure level.
        /// </summary>
        AzureAuthenticationFailed,
        /// <summary>
        /// The authentication has failed to the server side components (security token service or HiX domain service).
        /// </summary>
        HasAuthenticationFailed,
        /// <summary>
        /// The connection to the server has been authenticated successfully with all required components (Azure, STS or HiX).
        /// </summary>
        Success,
        /// <summary>
        /// Tthe user has canceled the authentication process.
        /// </summary>
        UserCanceled,
        Cancel,
        Cancelled,
        Enrolling,
        Failed,
        MessagePopupRequested,
        NoConnection,
        Rejected,
        Unknown,
        /// <summary>
        /// The HAS step has completed; the HiX credentials are still to be coupled.
        /// </summary>
        HASAuthenticationCompleted,
        /// <summary>
        /// The HAS sign-in succeeded but no HiX credentials are coupled to the user.
        /// </summary>
        CredentialCoupleRequired,
    }
}
