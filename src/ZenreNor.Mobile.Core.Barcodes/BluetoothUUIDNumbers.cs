using System;

namespace ZenreNor.Mobile.Core.Barcodes
{
    /// <summary>
    /// Common bluetooth UUID numbers.
    /// </summary>
    public static class BluetoothUUIDNumbers
    {
        /// <summary>
        /// The base GUID in which common bluetooth service id's reside.
        /// </summary>
        public const string BaseGUID = "0000-1000-8000-00805f9b34fb";

        /// <summary>
        /// A notify.
        /// </summary>
        public const string BluetoothNotifyDescriptorGuid = "0x2902";

        /// <summary>
        /// Generic Access service.
        /// </summary>
        public const string BluetoothGenericAccessGuid = "0x1800";

        /// <summary>
        /// Generic Attribute service.
        /// </summary>
        public const string BluetoothGenericAttributeGuid = "0x1801";

        /// <summary>
        /// Device Information service.
        /// </summary>
        public const string BluetoothDeviceInformationGuid = "0x180a";

        /// <summary>
        /// Battery Information service.
        /// </summary>
        public const string BluetoothBatteryInformationGuid = "0x180f";

        /// <summary>
        /// Human Interface Device service.
        /// </summary>
        public const string BluetoothHIDGuid = "0x1812";

        /// <summary>
        /// Device name characteristic.
        /// </summary>
        public const string BluetoothDeviceNameCharacteristicGuid = "0x2a00";

        /// <summary>
        /// Device Appearance characteristic.
        /// </summary>
        public const string BluetoothDeviceAppearanceCharacteristicGuid = "0x2a01";

        /// <summary>
        /// Device Peripheral Privacy Flag characteristic.
        /// </summary>
        public const string BluetoothDevicePeripheralPrivacyFlagCharacteristicGuid = "0x2a02";

        /// <summary>
        /// Device battery characteristic, returns the current battery percentage as Int16.
        /// </summary>
        public const string BluetoothDeviceBatteryCharacteristicGuid = "0x2a19";

        /// <summary>
        /// Short 16-bit Bluetooth identifiers like the ones below are written as hex strings and
        /// are meant to be combined with BaseGUID to form full 128-bit UUIDs.
        /// </summary>
        public const string BluetoothSPPModeGuid = "0x1011";

        /// <summary>
        /// These identifiers follow the same "0x" plus four hex digits format as the others, so
        /// they can be expanded with BaseGUID in the same way.
        /// </summary>
        public const string BluetoothSwirlNetworks1Guid = "0xfeea";
        public const string BluetoothMagneticFlux3DGuid = "0x2aa1";
        public const string BluetoothApple9Guid = "0xfec9";

        /// <summary>
        /// Also a short 16-bit identifier in "0x" plus four hex digits form, to be combined with
        /// BaseGUID like the rest.
        /// </summary>
        public const string BluetoothLanguageGuid = "0x2aa2";

        /// <summary>
        /// OPN2006 Barcode scanner data.
        /// </summary>
        public static class OPN2006
        {
            /// <summary>
            /// Name of connected device.
            /// </summary>
            public const string Name = "OPN2006";

            /// <summary>
            /// The barcode service GUID.
            /// </summary>
            public static readonly Guid BarcodeServiceGuid = Guid.Parse("46409be5-6967-4557-8e70-784e1e55263b");

            /// <summary>
            /// The barcode characteristic read notify GUID.
            /// </summary>
            public static readonly Guid BarcodeCharacteristicReadNotifyGuid = Guid.Parse("720330f4-1db7-4fd7-ae5a-87e5bd942880");

            /// <summary>
            /// The barcode characteristic write GUID.
            /// </summary>
            public static readonly Guid BarcodeCharacteristicWriteGuid = Guid.Parse("708346f9-2a8f-4df6-aba8-b94625aede49");
        }
    }
}
