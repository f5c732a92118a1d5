using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Resources;
using Fdt;
using Fdt.Dtm;
using Fdt.Dtm.CommonComponent.Contract;
using Fdt.Dtm.CommonComponent.Contract.Configuration;
using Fdt.Dtm.Hart;

namespace ZALDEFEN.IDK10_HART.Dtm.Configuration
{
    /// <summary>
    ///  Default configuration class for the IDK10_HART DTM.
    /// </summary>
    [DtmConfiguration("ZALDEFEN\\IDK10_HART", null)]
    public class DtmConfiguration : IDtmConfiguration, IDtmResources
    {
        #region Constants

        /// <summary>
        /// Clr version supported by this dtm configuration.
        /// </summary>
        public const string SupportedClrVersions = "4.0";

        #endregion

        #region Ctor

        /// <summary>
        /// Initializes a new DTM configuration object.
        /// </summary>
        public DtmConfiguration()
        {
            // Order matters: the type configurations must exist before CreateDeviceIdentInfo runs,
            // because it walks _typeConfigurations and its bus categories; reversed, the list is
            // null and the loop throws.
            InitializeConfiguration();
            CreateDeviceIdentInfo();
        }

        #endregion

        #region IDtmResources implementation

        /// <summary>
        /// Initializes DTM configuration.
        /// </summary>
        /// <param name="dtmRootPath">Dtm root path.</param>
        /// <param name="customSettings">Custom settings. Not used.</param>
        /// <param name="dtmLogger">Dtm logger. Not used.</param>
        public void Initialize(string dtmRootPath, IDtmCustomSettings customSettings, IDtmLogger dtmLogger)
        {
            // do nothing, default configuration doesn't need any initialization.
        }

        #endregion

        #region IDtmConfiguration Members

        /// <summary>
        /// Gets list of device types that are supported by this DTM.
        /// </summary>
        /// <returns>List of device type configurations.</returns>
        public IEnumerable<TypeConfiguration> GetDeviceTypes(ProgressCallback progressCallback)
        {
            // The same internal list instance is returned on each call; the progress callback is
            // not used.
            return _typeConfigurations;
        }

        /// <summary>
        /// Gets device type configuration of specific device type defined by device type identifier.
        /// </summary>
        /// <param name="identifier">Device type identifier as string.</param>
        /// <returns>Device type configuration of specific device type.</returns>
        public TypeConfiguration GetDeviceType(Guid identifier)
        {
            // Returns null when no type configuration has the given id.
            return _typeConfigurations.FirstOrDefault(tc => tc.Identity.Id == identifier);
        }

        /// <summary>
        /// Gets Dtm identity information.
        /// </summary>
        public IdentityInfo DtmIdentity
        {
            get { return _dtmIdentityInfo; }
        }

        /// <summary>
        /// Gets enumeration of compatible dataset formats.
        /// </summary>
        public IEnumerable<CompatibleDatasetFormat> CompatibleDatasetFormats
        {
            get { return _compatibleDatasetFormats == null ? null : new System.Collections.ObjectModel.ReadOnlyCollection<CompatibleDatasetFormat>(_compatibleDatasetFormats); }
        }

        /// <summary>
        /// Gets list of dtm bitmaps defined for type configuration of specific device type defined by device type id.
        /// </summary>
        /// <param name="deviceTypeId">Device type identifier.</param>
        /// <returns>List of dtm bitmaps defined for type configuration of specific device type.</returns>
        public IEnumerable<FdtBitmapInfo> GetFdtBitmaps(Guid deviceTypeId)
        {
            // Returns null, not an empty list, for a device type with no registered bitmaps;
            // callers must check for null.
            if (!_fdtBitmapInfos.ContainsKey(deviceTypeId)) return null;
            // Wrapped read-only so callers cannot change the stored list, though the list is
            // shared, not copied.
            return new System.Collections.ObjectModel.ReadOnlyCollection<FdtBitmapInfo>(_fdtBitmapInfos[deviceTypeId]);
        }

        /// <summary>
        /// Gets list of dtm icons defined for type configuration of specific device type defined by device type id.
        /// </summary>
        /// <param name="deviceTypeId">Device type identifier.</param>
        /// <returns>List of dtm icons defined for type configuration of specific device type.</returns>
        public IEnumerable<FdtIconInfo> GetFdtIcons(Guid deviceTypeId)
        {
            // Returns null, not an empty list, when no icons were registered for the device type.
            if (!_fdtIconInfos.ContainsKey(deviceTypeId)) return null;
            return new System.Collections.ObjectModel.ReadOnlyCollection<FdtIconInfo>(_fdtIconInfos[deviceTypeId]);
        }

        /// <summary>
        /// Gets icon (format *.ico) which was put into resources.
        /// </summary>
        /// <param name="iconId">Icon id - icon file name.</param>
        /// <returns>The icon corresponding to icon id parameter.</returns>
        public System.Drawing.Icon GetIcon(string iconId)
        {
            var assembly = Assembly.GetExecutingAssembly();
            // Exact lookup first: embedded resources are named after the default namespace plus
            // folder, e.g. a file "idk_ico.ico" becomes
            // "ZALDEFEN.IDK10_HART.Dtm.Configuration.Resources.idk_ico.ico".
            var streamName = GetType().Namespace + ".Resources." + iconId;
            var stream = assembly.GetManifestResourceStream(streamName);
            if (stream == null)
            {
                // relax the previous rule and just find a file that ends with the filename given
                var endsWithIcon = ".Resources." + iconId;
                // Fallback for resources embedded under a different root namespace; the first name
                // that ends with ".Resources." plus the id wins, so two matching names make the
                // choice depend on enumeration order.
                var names = assembly.GetManifestResourceNames();
                foreach (var name in names)
                {
                    // EndsWith here uses culture-sensitive comparison, as no StringComparison is
                    // given.
                    if (name.EndsWith(endsWithIcon))
                    {
                        stream = assembly.GetManifestResourceStream(name);
                        break;
                    }
                }

                if (stream == null)
                {
                    // Thrown only after both the exact name and the suffix search fail.
                    throw new MissingManifestResourceException(string.Format(CultureInfo.InvariantCulture, "Can not get icon {0}.", iconId));
                }
            }

            // The Icon keeps reading from the stream; it is not disposed here.
            return new System.Drawing.Icon(stream);
        }

        /// <summary>
        /// Gets bitmap (format *.bmp) which was put into resources.
        /// </summary>
        /// <param name="bitmapId">Bitmap id - bitmap file name.</param>
        /// <returns>The bitmap corresponding to bitmap id parameter.</returns>
        public System.Drawing.Bitmap GetBitmap(string bitmapId)
        {
            var assembly = Assembly.GetExecutingAssembly();
            // Same two-step lookup as GetIcon: exact namespaced name first, then any resource
            // ending with ".Resources." plus the id.
            var streamName = GetType().Namespace + ".Resources." + bitmapId;
            var stream = assembly.GetManifestResourceStream(streamName);
            if (stream == null)
            {
                // relax the previous rule and just find a file that ends with the filename given
                var endsWithBitmap = ".Resources." + bitmapId;
                var names = assembly.GetManifestResourceNames();
                foreach (var name in names)
                {
                    if (name.EndsWith(endsWithBitmap))
                    {
                        stream = assembly.GetManifestResourceStream(name);
                        break;
                    }
                }

                if (stream == null)
                {
                    // The message reads "icon" even though this is the bitmap lookup.
                    throw new MissingManifestResourceException(string.Format(CultureInfo.InvariantCulture, "Can not get icon {0}.", bitmapId));
                }
            }

            // The Bitmap keeps the stream open for its lifetime, so the stream must not be
            // disposed here.
            return new System.Drawing.Bitmap(stream);
        }
        #endregion

        #region Private methods

        private void CreateDeviceIdentInfo()
        {
            // Runs once per bus category of each type configuration; with one type and one HART
            // bus this adds one ident entry.
            foreach (var tc in _typeConfigurations)
            {
                foreach (var bc in tc.BusCategories)
                {
                    var protocolId = bc.ProtocolId;
                    // Every HART identity field accepts any all-digit string, so this entry
                    // matches any device on a HART bus whatever its manufacturer, type code or
                    // revision; only the support level marks it as expected.
                    var manufacturerId = new DeviceIdentValue<int?>(new FdtList<RegularExpression>(new RegularExpression("^\\d+$")));
                    var deviceTypeCode = new DeviceIdentValue<int?>(new FdtList<RegularExpression>(new RegularExpression("^\\d+$")));
                    var numberOfRequestPreambles = new DeviceIdentValue<int?>(new FdtList<RegularExpression>(new RegularExpression("^\\d+$")));
                    var deviceRevision = new DeviceIdentValue<int?>(new FdtList<RegularExpression>(new RegularExpression("^\\d+$")));
                    var protocolMajorRevisionNumber = new DeviceIdentValue<int?>(new FdtList<RegularExpression>(new RegularExpression("^\\d+$")));
                    var softwareRevisionNumber = new DeviceIdentValue<int?>(new FdtList<RegularExpression>(new RegularExpression("^\\d+$")));
                    var hardwareRevisionNumber = new DeviceIdentValue<int?>(new FdtList<RegularExpression>(new RegularExpression("^\\d+$")));
                    var deviceFlags = new DeviceIdentValue<int?>(new FdtList<RegularExpression>(new RegularExpression("^\\d+$")));
                    var numberOfResponsePreambles = new DeviceIdentValue<int?>(new FdtList<RegularExpression>(new RegularExpression("^\\d+$")));

                    var protocolIdentInfo = new HartDeviceIdentInfo(
                        protocolId,
                        manufacturerId,
                        deviceTypeCode,
                        numberOfRequestPreambles,
                        deviceRevision,
                        protocolMajorRevisionNumber,
                        softwareRevisionNumber,
                        hardwareRevisionNumber,
                        deviceFlags,
                        numberOfResponsePreambles
                                                        );
                    // DeviceSupportLevel.Expected is attached to each bus category of each type
                    // configuration, one ident entry per pair.
                    var deviceIdentInfo = new DeviceIdentInfo<HartDeviceIdentInfo>(DeviceSupportLevel.Expected, protocolIdentInfo);

                    tc.AddDeviceIdentInfo(bc, deviceIdentInfo);
                }
            }
        }

        private void InitializeConfiguration()
        {
            _fdtIconInfos = new Dictionary<Guid, List<FdtIconInfo>>();
            _fdtBitmapInfos = new Dictionary<Guid, List<FdtBitmapInfo>>();
            // The DTM identity GUID string is parsed here, so it must stay a well-formed GUID or
            // construction fails.
            _dtmIdentityInfo = new IdentityInfo("{aba35898-cff6-4afc-a533-c6d29697e6fe}", "IDK10 HART", "Example Instruments Co.", "1.2");
            _typeConfigurations = new List<TypeConfiguration>();

            var idk10Icon = new List<FdtIconInfo>();
            idk10Icon.Add(new FdtIconInfo("idk_ico.ico") { SemanticInfo = new SemanticInfo("FDT", "conceptualImage") });

            // Left null on purpose, so CreateDeviceTypeConfig registers no bitmap list and
            // GetFdtBitmaps returns null for this device type.
            List<FdtBitmapInfo> sensorIdk10Bitmap = null;

            // This bus category is passed into the type configuration and later read back through
            // BusCategories to build the HART ident info.
            var hartBus = new BusCategory(new Guid("036d1498-387b-11d4-86e1-00e0987270b9"), "HART", BusCategory.CategoryType.Protocol);

            // Create Sensor IDK-10 device type configuration
            var sensorTypeConfiguration = CreateDeviceTypeConfig(
                deviceTypeId: "{e1008c9a-1df2-43cc-8b72-76c2ce4301b9}",
                deviceTypeName: "IDK-10",
                deviceTypeVendor: "Example Instruments Co.",
                deviceTypeVersion: "1.2",
                deviceClassification: new DeviceClassification(DeviceClassification.ClassificationId.GasAnalyzer) { DomainId = DeviceClassification.ClassificationDomainId.Process },
                deviceTypeCategory: DeviceTypeCategory.Physical,
                                                       dataSetFormat: "{1e37f2aa-c888-4212-8637-2434b62bf5e3}",
                supportedBus: hartBus,
                iconInfos: idk10Icon,
                bitmapInfos: sensorIdk10Bitmap);
            sensorTypeConfiguration.Descriptor = "IDK-10 Gas Analyser/Detector";
            _typeConfigurations.Add(sensorTypeConfiguration);

            // Kept null, so CompatibleDatasetFormats returns null rather than an empty collection.
            _compatibleDatasetFormats = null;
        }

        private DeviceTypeConfiguration CreateDeviceTypeConfig(
            string deviceTypeId,
            string deviceTypeName,
            string deviceTypeVendor,
            string deviceTypeVersion,
            DeviceClassification deviceClassification,
            DeviceTypeCategory deviceTypeCategory,
            string dataSetFormat,
            BusCategory supportedBus,
            List<FdtIconInfo> iconInfos,
            List<FdtBitmapInfo> bitmapInfos)
        {
            var deviceTypeIdentification = new IdentityInfo(deviceTypeId, deviceTypeName, deviceTypeVendor, deviceTypeVersion);

            if (iconInfos != null)
            {
                // Dictionary.Add throws on a duplicate key, so two device types must never share
                // the same deviceTypeId.
                _fdtIconInfos.Add(new Guid(deviceTypeId), iconInfos);
            }

            if (bitmapInfos != null)
            {
                // Same rule as icons: a repeated deviceTypeId throws here.
                _fdtBitmapInfos.Add(new Guid(deviceTypeId), bitmapInfos);
            }

            // Every device type built here is declared online-capable and bound to a single
            // supported bus.
            var deviceTypeConfig = new DeviceTypeConfiguration(deviceTypeCategory, deviceTypeIdentification, new DatasetFormatId(dataSetFormat), supportedBus, CommunicationCapability.Online, deviceClassification);
            return deviceTypeConfig;
        }

        #endregion

        #region Private variables

        private List<TypeConfiguration> _typeConfigurations;
        private IdentityInfo _dtmIdentityInfo;
        private Dictionary<Guid, List<FdtIconInfo>> _fdtIconInfos;
        private Dictionary<Guid, List<FdtBitmapInfo>> _fdtBitmapInfos;
        private List<CompatibleDatasetFormat> _compatibleDatasetFormats;

        #endregion
    }
}
