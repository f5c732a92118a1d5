namespace ZALDEFEN.IDK10_HART.Dtm.Resources {
    /// <summary>
    ///   Класс ресурса со строгой типизацией для поиска локализованных строк и пр.
    /// </summary>
    // Этот класс был автоматически создан средством StronglyTypedResourceBuilder
    // класс с помощью такого средства, как ResGen или Visual Studio.
    // Чтобы добавить или удалить член, измените файл .ResX и снова запустите ResGen
    // с параметром /str или перестройте свой проект VS.
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "15.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class TextResources {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal TextResources() {
        }
        
        /// <summary>
        ///   Возврат кэшированного экземпляра ResourceManager, использованного этим классом.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("ZALDEFEN.IDK10_HART.Dtm.Resources.TextResources", typeof(TextResources).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   Перезаписывает свойство CurrentUICulture текущего потока для всех
        ///   обращений к ресурсу с помощью этого класса ресурса со строгой типизацией.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        
        /// <summary>
        ///   Поиск локализованной строки, похожей на Ацетон.
        /// </summary>
        internal static string Acetone {
            get {
                return ResourceManager.GetString("Acetone", resourceCulture);
            }
        }
        
        internal static string AdditionalGasIndex {
            get {
                return ResourceManager.GetString("AdditionalGasIndex", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Поиск локализованной строки, похожей на Точка поверки №1, ПГС, % НКПР.
        /// </summary>
        internal static string AdditionalGasPoint1Concentration {
            get {
                return ResourceManager.GetString("AdditionalGasPoint1Concentration", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Поиск локализованной строки, похожей на Точка поверки №1, Поправочный коэффициент.
        /// </summary>
        internal static string AdditionalGasPoint1CorrFactor {
            get {
                return ResourceManager.GetString("AdditionalGasPoint1CorrFactor", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Поиск локализованной строки, похожей на Точка поверки №2, ПГС, % НКПР.
        /// </summary>
        internal static string AdditionalGasPoint2Concentration {
            get {
                return ResourceManager.GetString("AdditionalGasPoint2Concentration", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Поиск локализованной строки, похожей на Точка поверки №2, Поправочный коэффициент.
        /// </summary>
        internal static string AdditionalGasPoint2CorrFactor {
            get {
                return ResourceManager.GetString("AdditionalGasPoint2CorrFactor", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Поиск локализованной строки, похожей на Точка поверки №3, ПГС, % НКПР.
        /// </summary>
        internal static string AdditionalGasPoint3Concentration {
            get {
                return ResourceManager.GetString("AdditionalGasPoint3Concentration", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Поиск локализованной строки, похожей на Точка поверки №3, Поправочный коэффициент.
        /// </summary>
        internal static string AdditionalGasPoint3CorrFactor {
            get {
                return ResourceManager.GetString("AdditionalGasPoint3CorrFactor", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Поиск локализованной строки, похожей на Количество поверочных точек.
        /// </summary>
        internal static string AdditionalGasPointsCount {
            get {
                return ResourceManager.GetString("AdditionalGasPointsCount", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Поиск локализованной строки, похожей на Аммиак.
        /// </summary>
        internal static string Ammonia {
            get {
                return ResourceManager.GetString("Ammonia", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Поиск локализованной строки, похожей на Сборочный.
        /// </summary>
        internal static string AssemblyNumber {
            get {
                return ResourceManager.GetString("AssemblyNumber", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Поиск локализованной строки, похожей на Скорость связи последовательного порта.
        /// </summary>
        internal static string Baudrate {
            get {
                return ResourceManager.GetString("Baudrate", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Поиск локализованной строки, похожей на Бензол.
        /// </summary>
        internal static string Benzol {
            get {
                return ResourceManager.GetString("Benzol", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Поиск локализованной строки, похожей на Высочайшая температура.
        /// </summary>
        internal static string BlockTemperatureHighLevel {
            get {
                return ResourceManager.GetString("BlockTemperatureHighLevel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Поиск локализованной строки, похожей на Низчайшая температура.
        /// </summary>
        internal static string BlockTemperatureLowLevel {
            get {
                return ResourceManager.GetString("BlockTemperatureLowLevel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Поиск локализованной строки, похожей на Точка поверки №1, ПГС, % НКПР.
        /// </summary>
        internal static string CalAdditionalGasPoint1Concentration {
            get {
                return ResourceManager.GetString("CalAdditionalGasPoint1Concentration", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Поиск локализованной строки, похожей на Точка поверки №1, Концентрация в пересчете на пропан, % НКПР.
        /// </summary>
        internal static string CalAdditionalGasPoint1PropaneConc {
            get {
                return ResourceManager.GetString("CalAdditionalGasPoint1PropaneConc", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Поиск локализованной строки, похожей на Точка поверки №2, ПГС, % НКПР.
        /// </summary>
        internal static string CalAdditionalGasPoint2Concentration {
            get {
                return ResourceManager.GetString("CalAdditionalGasPoint2Concentration", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Поиск локализованной строки, похожей на Точка поверки №2, Концентрация в пересчете на пропан, % НКПР.
        /// </summary>
        internal static string CalAdditionalGasPoint2PropaneConc {
            get {
                return ResourceManager.GetString("CalAdditionalGasPoint2PropaneConc", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Поиск локализованной строки, похожей на Точка поверки №3, ПГС, % НКПР.
        /// </summary>
        internal static string CalAdditionalGasPoint3Concentration {
            get {
                return ResourceManager.GetString("CalAdditionalGasPoint3Concentration", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Поиск локализованной строки, похожей на Точка поверки №3, Концентрация в пересчете на пропан, % НКПР.
        /// </summary>
        internal static string CalAdditionalGasPoint3PropaneConc {
            get {
                return ResourceManager.GetString("CalAdditionalGasPoint3PropaneConc", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Поиск локализованной строки, похожей на Оксид углерода.
        /// </summary>
        internal static string Carbonmonoxide {
            get {
                return ResourceManager.GetString("Carbonmonoxide", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Поиск локализованной строки, похожей на Каталитический.
        /// </summary>
        internal static string Catalitic {
            get {
                return ResourceManager.GetString("Catalitic", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Поиск локализованной строки, похожей на Газ поверки.
        /// </summary>
        internal static string CataliticCalibrationGas {
            get {
                return ResourceManager.GetString("CataliticCalibrationGas", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Поиск локализованной строки, похожей на Тип каталитического преобразователя.
        /// </summary>
        internal static string CataliticType {
            get {
                return ResourceManager.GetString("CataliticType", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Поиск локализованной строки, похожей на API 5.x.
        /// </summary>
        internal static string CataliticTypeApi5 {
            get {
                return ResourceManager.GetString("CataliticTypeApi5", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Поиск локализованной строки, похожей на ДТХ-2В.
        /// </summary>
        internal static string CataliticTypeDth2V {
            get {
                return ResourceManager.GetString("CataliticTypeDth2V", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Поиск локализованной строки, похожей на Чувствительные элементы RS 4.x.
        /// </summary>
        internal static string CataliticTypeRs4 {
            get {
                return ResourceManager.GetString("CataliticTypeRs4", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Поиск локализованной строки, похожей на СТ 2-45x.xx, СТ 2-34x.xx, СТ 2-12x.xx, PG405-E01, PG405-F01.
        /// </summary>
        internal static string CataliticTypeSt2 {
            get {
                return ResourceManager.GetString("CataliticTypeSt2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Поиск локализованной строки, похожей на Концентрация.
        /// </summary>
        internal static string Concentration {
            get {
                return ResourceManager.GetString("Concentration", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Поиск локализованной строки, похожей на Дата: ДД.ММ.ГГГ.
        /// </summary>
        internal static string Date {
            get {
                return ResourceManager.GetString("Date", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Поиск локализованной строки, похожей на °C.
        /// </summary>
        internal static string degree_celsius {
            get {
                return ResourceManager.GetString("degree_celsius", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Поиск локализованной строки, похожей на Описание.
        /// </summary>
        internal static string Descriptor {
            get {
                return ResourceManager.GetString("Descriptor", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Поиск локализованной строки, похожей на Температура устройства.
        /// </summary>
        internal static string DeviceTemperature {
            get {
                return ResourceManager.GetString("DeviceTemperature", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Поиск локализованной строки, похожей на Дизельное топливо.
        /// </summary>
        internal static string Diesel_fuel {
            get {
                return ResourceManager.GetString("Diesel_fuel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Поиск локализованной строки, похожей на Отключен.
        /// </summary>
        internal static string Disabled {
            get {
                return ResourceManager.GetString("Disabled", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Поиск локализованной строки, похожей на Измеренные данные сигнала не соответствуют ожиданиям. Результаты измерения могут контролироваться.
        /// </summary>
        internal static string DssAdcNotCalibrated {
            get {
                return ResourceManager.GetString("DssAdcNotCalibrated", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Поиск локализованной строки, похожей на Пороговые блокировки отключены. Информация не может использоваться для исполнительных устройств.
        /// </summary>
        internal static string DssAlarmThreshold2Blocked {
            get {
                return ResourceManager.GetString("DssAlarmThreshold2Blocked", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Поиск локализованной строки, похожей на Блокировка сигнала тревоги отключена. Информация не может использоваться для исполнительных устройств.
        /// </summary>
        internal static string DssBlockingAlarmDisabled {
            get {
                return ResourceManager.GetString("DssBlockingAlarmDisabled", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Поиск локализованной строки, похожей на Превышен заданный порог концентрации. Результат измерения может быть неточным.
        /// </summary>
        internal static string DssConcentrationLimitExceeded {
            get {
                return ResourceManager.GetString("DssConcentrationLimitExceeded", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Поиск локализованной строки, похожей на Данные поверочного преобразования сигнала не прошли проверку. Результат измерения может быть неточным.
        /// </summary>
        internal static string DssDacNotCalibrated {
            get {
                return ResourceManager.GetString("DssDacNotCalibrated", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Поиск локализованной строки, похожей на Устройство отказало. Обратитесь к инструкции для получения рекомендаций.
        /// </summary>
        internal static string DssDeviceFailure {
            get {
                return ResourceManager.GetString("DssDeviceFailure", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Поиск локализованной строки, похожей на Резкая смена температура. Результаты измерения могут контролироваться.
        /// </summary>
        internal static string DssDynamicTemperatureMode {
            get {
                return ResourceManager.GetString("DssDynamicTemperatureMode", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Поиск локализованной строки, похожей на Измерения возможны не соответствуют заявленным условиям.
        /// </summary>
        internal static string DssExceedTemperatureLimits {
            get {
                return ResourceManager.GetString("DssExceedTemperatureLimits", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Поиск локализованной строки, похожей на Инициализация.
        /// </summary>
        internal static string DssInitializationProgress {
            get {
                return ResourceManager.GetString("DssInitializationProgress", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Поиск локализованной строки, похожей на Ошибка при загрузке данных настройки. Результаты измерений могут быть некорректными.
        /// </summary>
        internal static string DssLoadingSettingsError {
            get {
                return ResourceManager.GetString("DssLoadingSettingsError", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Поиск локализованной строки, похожей на Измерения возможны не соответствуют заявленным условиям.
        /// </summary>
        internal static string DssNonStaticTemperatureMode {
            get {
                return ResourceManager.GetString("DssNonStaticTemperatureMode", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Поиск локализованной строки, похожей на Значительное изменение сигнала. Результат измерения может быть неточным..
        /// </summary>
        internal static string DssRapidSignalsChange {
            get {
                return ResourceManager.GetString("DssRapidSignalsChange", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Поиск локализованной строки, похожей на Быстрое падение температуры. Результаты измерения могут контролироваться.
        /// </summary>
        internal static string DssRapidTemperatureDrop {
            get {
                return ResourceManager.GetString("DssRapidTemperatureDrop", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Поиск локализованной строки, похожей на Точность измерения снижена. Результат измерения может быть неточным.
        /// </summary>
        internal static string DssReducedMeasurementAccuracy {
            get {
                return ResourceManager.GetString("DssReducedMeasurementAccuracy", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Поиск локализованной строки, похожей на Ошибка при сохранении данных настройки. Результаты измерений могут быть некорректными.
        /// </summary>
        internal static string DssSavingSettingsError {
            get {
                return ResourceManager.GetString("DssSavingSettingsError", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Поиск локализованной строки, похожей на Самопроверка.
        /// </summary>
        internal static string DssSelfTestProgress {
            get {
                return ResourceManager.GetString("DssSelfTestProgress", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Поиск локализованной строки, похожей на Цепь датчика повреждена. Результат измерения может быть неточным.
        /// </summary>
        internal static string DssSensorCircuitDamaged {
            get {
                return ResourceManager.GetString("DssSensorCircuitDamaged", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Поиск локализованной строки, похожей на Неизвестная неисправность датчика. результаты измерения могут быть некорректными.
        /// </summary>
        internal static string DssSensorFault {
            get {
                return ResourceManager.GetString("DssSensorFault", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Поиск локализованной строки, похожей на Ошибка при инициализации датчика. Результаты измерений могут быть некорректными.
        /// </summary>
        internal static string DssSensorInitError {
            get {
                return ResourceManager.GetString("DssSensorInitError", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Поиск локализованной строки, похожей на Отсутствует связь с датчиком. Результаты измерений могут быть некорректными.
        /// </summary>
        internal static string DssSensorNotResponding {
            get {
                return ResourceManager.GetString("DssSensorNotResponding", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Поиск локализованной строки, похожей на Связь с датчиком выполняется слишком часто. Возможно некорректное сохранение данных в памяти датчика.
        /// </summary>
        internal static string DssSensorPollingTooFrequent {
            get {
                return ResourceManager.GetString("DssSensorPollingTooFrequent", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Поиск локализованной строки, похожей на Датчик не активен. Возможно его ремонтируют или заменяют. Результаты измерений могут быть некорректными.
        /// </summary>
        internal static string DssSensorSafeMode {
            get {
                return ResourceManager.GetString("DssSensorSafeMode", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Поиск локализованной строки, похожей на Тип датчика не определен. Результаты измерений могут быть некорректными.
        /// </summary>
        internal static string DssSensorTypeNotSpecified {
            get {
                return ResourceManager.GetString("DssSensorTypeNotSpecified", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Поиск локализованной строки, похожей на Неверный тип датчика. Результаты измерений могут быть некорректными.
        /// </summary>
        internal static string DssSensorWrongType {
            get {
                return ResourceManager.GetString("DssSensorWrongType", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Поиск локализованной строки, похожей на Уровень сигнала ниже допустимого. Результат измерения может быть неточным.
        /// </summary>
        internal static string DssSignalStrengthsBelowAcceptable {
            get {
                return ResourceManager.GetString("DssSignalStrengthsBelowAcceptable", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Поиск локализованной строки, похожей на Часть порога 1. Результат измерения может быть неточным.
        /// </summary>
        internal static string DssSignalThreshold1Active {
            get {
                return ResourceManager.GetString("DssSignalThreshold1Active", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Поиск локализованной строки, похожей на Превышение второго порога. Результат измерения может быть неточным.
        /// </summary>
        internal static string DssSignalThreshold2Active {
            get {
                return ResourceManager.GetString("DssSignalThreshold2Active", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Поиск локализованной строки, похожей на Активируется специальный режим работы. Результаты измерения могут контролироваться.
        /// </summary>
        internal static string DssSpecialModeEnabled {
            get {
                return ResourceManager.GetString("DssSpecialModeEnabled", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Поиск локализованной строки, похожей на Ошибка при обмене данными с датчиком. Результаты измерений могут быть некорректными.
        /// </summary>
        internal static string DssTransferEsrror {
            get {
                return ResourceManager.GetString("DssTransferEsrror", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Поиск локализованной строки, похожей на Неизвестный датчик. Результат измерения может быть неточным.
        /// </summary>
        internal static string DssUnknownSensor {
            get {
                return ResourceManager.GetString("DssUnknownSensor", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Поиск локализованной строки, похожей на Результаты измерения могут быть неточными.
        /// </summary>
        internal static string DssUnsuitableConditions {
            get {
                return ResourceManager.GetString("DssUnsuitableConditions", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Поиск локализованной строки, похожей на Включен.
        /// </summary>
        internal static string Enabled {
            get {
                return ResourceManager.GetString("Enabled", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Поиск локализованной строки, похожей на Этан.
        /// </summary>
        internal static string Ethan {
            get {
                return ResourceManager.GetString("Ethan", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Поиск локализованной строки, похожей на Этилен.
        /// </summary>
        internal static string Ethilen {
            get {
                return ResourceManager.GetString("Ethilen", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Поиск локализованной строки, похожей на Окись этилена.
        /// </summary>
        internal static string Ethilen_oxyde {
            get {
                return ResourceManager.GetString("Ethilen_oxyde", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Поиск локализованной строки, похожей на Фиксированный ток.
        /// </summary>
        internal static string FixedCurrent {
            get {
                return ResourceManager.GetString("FixedCurrent", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Поиск локализованной строки, похожей на Фиксированный ток в диапазоне 20 мА.
        /// </summary>
        internal static string FixedCurrent20ma {
            get {
                return ResourceManager.GetString("FixedCurrent20ma", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Поиск локализованной строки, похожей на Фиксированный ток в диапазоне 4 мА.
        /// </summary>
        internal static string FixedCurrent4ma {
            get {
                return ResourceManager.GetString("FixedCurrent4ma", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Поиск локализованной строки, похожей на Бензин бс 91-115.
        /// </summary>
        internal static string Gasoline_B91_115 {
            get {
                return ResourceManager.GetString("Gasoline_B91_115", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Поиск локализованной строки, похожей на Бензин премиум.
        /// </summary>
        internal static string Gasoline_Premium {
            get {
                return ResourceManager.GetString("Gasoline_Premium", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Поиск локализованной строки, похожей на Бензин регуляр.
        /// </summary>
        internal static string Gasoline_Regular {
            get {
                return ResourceManager.GetString("Gasoline_Regular", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Поиск локализованной строки, похожей на Гептан.
        /// </summary>
        internal static string Heptan {
            get {
                return ResourceManager.GetString("Heptan", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Поиск локализованной строки, похожей на Гексан.
        /// </summary>
        internal static string Hexan {
            get {
                return ResourceManager.GetString("Hexan", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Поиск локализованной строки, похожей на Водород.
        /// </summary>
        internal static string Hydrogen {
            get {
                return ResourceManager.GetString("Hydrogen", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Поиск локализованной строки, похожей на Неверные калибровочные данные. Чтобы продолжить работу необходимо отремонтировать преобразователь.
        /// </summary>
        internal static string IncorrectCalibrationData {
            get {
                return ResourceManager.GetString("IncorrectCalibrationData", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Поиск локализованной строки, похожей на Изобутан.
        /// </summary>
        internal static string Isobutan {
            get {
                return ResourceManager.GetString("Isobutan", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Поиск локализованной строки, похожей на Изопентан.
        /// </summary>
        internal static string Isopentan {
            get {
                return ResourceManager.GetString("Isopentan", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Поиск локализованной строки, похожей на Керосин ртп.
        /// </summary>
        internal static string Kerosene_RT {
            get {
                return ResourceManager.GetString("Kerosene_RT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Поиск локализованной строки, похожей на Керосин тс-2.
        /// </summary>
        internal static string Kerosene_TS {
            get {
                return ResourceManager.GetString("Kerosene_TS", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Поиск локализованной строки, похожей на Токовая петля.
        /// </summary>
        internal static string Loop_Current {
            get {
                return ResourceManager.GetString("Loop_Current", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Поиск локализованной строки, похожей на Метан.
        /// </summary>
        internal static string Methan {
            get {
                return ResourceManager.GetString("Methan", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Поиск локализованной строки, похожей на Метанол.
        /// </summary>
        internal static string Methanol {
            get {
                return ResourceManager.GetString("Methanol", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Поиск локализованной строки, похожей на mA.
        /// </summary>
        internal static string milli_amperes {
            get {
                return ResourceManager.GetString("milli_amperes", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Поиск локализованной строки, похожей на Серийный номер электрохимического датчика.
        /// </summary>
        internal static string MipexSerialNumber {
            get {
                return ResourceManager.GetString("MipexSerialNumber", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Поиск локализованной строки, похожей на Тип электрохимического датчика.
        /// </summary>
        internal static string MipexType {
            get {
                return ResourceManager.GetString("MipexType", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Поиск локализованной строки, похожей на E1461C3H8 100LEL.
        /// </summary>
        internal static string MipexTypeC3H8_100LEL {
            get {
                return ResourceManager.GetString("MipexTypeC3H8_100LEL", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Поиск локализованной строки, похожей на E1414C3H8 (1.5%).
        /// </summary>
        internal static string MipexTypeC3H8_1d5 {
            get {
                return ResourceManager.GetString("MipexTypeC3H8_1d5", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Поиск локализованной строки, похожей на E1434C3H8 (2.5%).
        /// </summary>
        internal static string MipexTypeC3H8_2d5 {
            get {
                return ResourceManager.GetString("MipexTypeC3H8_2d5", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Поиск локализованной строки, похожей на E1415 CH4 100.
        /// </summary>
        internal static string MipexTypeCH4_100 {
            get {
                return ResourceManager.GetString("MipexTypeCH4_100", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Поиск локализованной строки, похожей на E1415 CH4 (2.5%).
        /// </summary>
        internal static string MipexTypeCH4_2d5 {
            get {
                return ResourceManager.GetString("MipexTypeCH4_2d5", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Поиск локализованной строки, похожей на E1415 CH4 (5%).
        /// </summary>
        internal static string MipexTypeCH4_5 {
            get {
                return ResourceManager.GetString("MipexTypeCH4_5", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Поиск локализованной строки, похожей на E1416CO2(1.5%).
        /// </summary>
        internal static string MipexTypeCO2_1d5 {
            get {
                return ResourceManager.GetString("MipexTypeCO2_1d5", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Поиск локализованной строки, похожей на E1416 CO2(2.5%).
        /// </summary>
        internal static string MipexTypeCO2_2d5 {
            get {
                return ResourceManager.GetString("MipexTypeCO2_2d5", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Поиск локализованной строки, похожей на Газ измерения электрохимического датчика.
        /// </summary>
        internal static string MipexWorkedGas {
            get {
                return ResourceManager.GetString("MipexWorkedGas", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Поиск локализованной строки, похожей на Modbus ID.
        /// </summary>
        internal static string ModbusId {
            get {
                return ResourceManager.GetString("ModbusId", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Поиск локализованной строки, похожей на Нбутан.
        /// </summary>
        internal static string NButan {
            get {
                return ResourceManager.GetString("NButan", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Поиск локализованной строки, похожей на Нгексан.
        /// </summary>
        internal static string NHexan {
            get {
                return ResourceManager.GetString("NHexan", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Поиск локализованной строки, похожей на Нпентан.
        /// </summary>
        internal static string NPentan {
            get {
                return ResourceManager.GetString("NPentan", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Поиск локализованной строки, похожей на Нефть.
        /// </summary>
        internal static string Oil {
            get {
                return ResourceManager.GetString("Oil", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Поиск локализованной строки, похожей на Офлайн-параметры.
        /// </summary>
        internal static string OfflineParameter {
            get {
                return ResourceManager.GetString("OfflineParameter", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Поиск локализованной строки, похожей на Оптический.
        /// </summary>
        internal static string Optical {
            get {
                return ResourceManager.GetString("Optical", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Поиск локализованной строки, похожей на Пентан.
        /// </summary>
        internal static string Pentan {
            get {
                return ResourceManager.GetString("Pentan", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Поиск локализованной строки, похожей на % НКПР.
        /// </summary>
        internal static string percent_LEL {
            get {
                return ResourceManager.GetString("percent_LEL", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Поиск локализованной строки, похожей на Primary Variable.
        /// </summary>
        internal static string Primary_Variable {
            get {
                return ResourceManager.GetString("Primary_Variable", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Поиск локализованной строки, похожей на Пропан.
        /// </summary>
        internal static string Propan {
            get {
                return ResourceManager.GetString("Propan", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Поиск локализованной строки, похожей на Пропилен.
        /// </summary>
        internal static string Propilen {
            get {
                return ResourceManager.GetString("Propilen", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Поиск локализованной строки, похожей на Параметр.
        /// </summary>
        internal static string Reporting_Column_Parameter {
            get {
                return ResourceManager.GetString("Reporting_Column_Parameter", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Поиск локализованной строки, похожей на Ед. измерения.
        /// </summary>
        internal static string Reporting_Column_Unit {
            get {
                return ResourceManager.GetString("Reporting_Column_Unit", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Поиск локализованной строки, похожей на Значение.
        /// </summary>
        internal static string Reporting_Column_Value {
            get {
                return ResourceManager.GetString("Reporting_Column_Value", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Поиск локализованной строки, похожей на Информация.
        /// </summary>
        internal static string Reporting_Group_Information {
            get {
                return ResourceManager.GetString("Reporting_Group_Information", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Поиск локализованной строки, похожей на Дистанционная измерительная головка.
        /// </summary>
        internal static string Reporting_Group_Offline {
            get {
                return ResourceManager.GetString("Reporting_Group_Offline", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Поиск локализованной строки, похожей на Дистанционный измерительный преобразователь.
        /// </summary>
        internal static string Reporting_Group_Online {
            get {
                return ResourceManager.GetString("Reporting_Group_Online", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Поиск локализованной строки, похожей на Датчик.
        /// </summary>
        internal static string Reporting_Group_Sensor {
            get {
                return ResourceManager.GetString("Reporting_Group_Sensor", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Поиск локализованной строки, похожей на Параметры дистанционной измерительной головки.
        /// </summary>
        internal static string Reporting_Menu_Offline_parameters {
            get {
                return ResourceManager.GetString("Reporting_Menu_Offline_parameters", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Поиск локализованной строки, похожей на Параметры дистанционного измерительного преобразователя.
        /// </summary>
        internal static string Reporting_Menu_Online_parameters {
            get {
                return ResourceManager.GetString("Reporting_Menu_Online_parameters", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Поиск локализованной строки, похожей на Темп. передатчика, °C.
        /// </summary>
        internal static string SensorTemperature {
            get {
                return ResourceManager.GetString("SensorTemperature", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Поиск локализованной строки, похожей на Верхний предел температуры.
        /// </summary>
        internal static string SensorTemperatureHighLevel {
            get {
                return ResourceManager.GetString("SensorTemperatureHighLevel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Поиск локализованной строки, похожей на Нижний предел температуры.
        /// </summary>
        internal static string SensorTemperatureLowLevel {
            get {
                return ResourceManager.GetString("SensorTemperatureLowLevel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Поиск локализованной строки, похожей на Тип датчика.
        /// </summary>
        internal static string SensorType {
            get {
                return ResourceManager.GetString("SensorType", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Поиск локализованной строки, похожей на Тэг.
        /// </summary>
        internal static string ShortTag {
            get {
                return ResourceManager.GetString("ShortTag", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Поиск локализованной строки, похожей на Индекс поверочного газа.
        /// </summary>
        internal static string ThermocatalicCalibrationGasIndex {
            get {
                return ResourceManager.GetString("ThermocatalicCalibrationGasIndex", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Поиск локализованной строки, похожей на Точка поверки №0, Код АЦП.
        /// </summary>
        internal static string ThermocatalicPoint0AdcCode {
            get {
                return ResourceManager.GetString("ThermocatalicPoint0AdcCode", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Поиск локализованной строки, похожей на Точка поверки №0, ПГС, % НКПР.
        /// </summary>
        internal static string ThermocatalicPoint0Concentration {
            get {
                return ResourceManager.GetString("ThermocatalicPoint0Concentration", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Поиск локализованной строки, похожей на Точка поверки №1, Код АЦП.
        /// </summary>
        internal static string ThermocatalicPoint1AdcCode {
            get {
                return ResourceManager.GetString("ThermocatalicPoint1AdcCode", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Поиск локализованной строки, похожей на Точка поверки №1, ПГС, % НКПР.
        /// </summary>
        internal static string ThermocatalicPoint1Concentration {
            get {
                return ResourceManager.GetString("ThermocatalicPoint1Concentration", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Поиск локализованной строки, похожей на Точка поверки №2, Код АЦП.
        /// </summary>
        internal static string ThermocatalicPoint2AdcCode {
            get {
                return ResourceManager.GetString("ThermocatalicPoint2AdcCode", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Поиск локализованной строки, похожей на Точка поверки №2, ПГС, % НКПР.
        /// </summary>
        internal static string ThermocatalicPoint2Concentration {
            get {
                return ResourceManager.GetString("ThermocatalicPoint2Concentration", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Поиск локализованной строки, похожей на Точка поверки №3, Код АЦП.
        /// </summary>
        internal static string ThermocatalicPoint3AdcCode {
            get {
                return ResourceManager.GetString("ThermocatalicPoint3AdcCode", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Поиск локализованной строки, похожей на Точка поверки №3, ПГС, % НКПР.
        /// </summary>
        internal static string ThermocatalicPoint3Concentration {
            get {
                return ResourceManager.GetString("ThermocatalicPoint3Concentration", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Поиск локализованной строки, похожей на Количество поверочных точек.
        /// </summary>
        internal static string ThermocatalicPointsCount {
            get {
                return ResourceManager.GetString("ThermocatalicPointsCount", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Поиск локализованной строки, похожей на Толуол.
        /// </summary>
        internal static string Tholuol {
            get {
                return ResourceManager.GetString("Tholuol", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Поиск локализованной строки, похожей на Порог 1.
        /// </summary>
        internal static string Threshold1 {
            get {
                return ResourceManager.GetString("Threshold1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Поиск локализованной строки, похожей на Порог 2.
        /// </summary>
        internal static string Threshold2 {
            get {
                return ResourceManager.GetString("Threshold2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Поиск локализованной строки, похожей на Блокировка.
        /// </summary>
        internal static string ThresholdBlocking {
            get {
                return ResourceManager.GetString("ThresholdBlocking", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Поиск локализованной строки, похожей на Гистерезис.
        /// </summary>
        internal static string ThresholdHysteresis {
            get {
                return ResourceManager.GetString("ThresholdHysteresis", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Поиск локализованной строки, похожей на Запись в BD.
        /// </summary>
        internal static string ThresholdSaveBD {
            get {
                return ResourceManager.GetString("ThresholdSaveBD", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Поиск локализованной строки, похожей на Значения тока точки поверки.
        /// </summary>
        internal static string TrimPointValue {
            get {
                return ResourceManager.GetString("TrimPointValue", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Поиск локализованной строки, похожей на Unknown MIPEX sensor.
        /// </summary>
        internal static string UnknownMipexSensor {
            get {
                return ResourceManager.GetString("UnknownMipexSensor", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Поиск локализованной строки, похожей на Винилхлорд.
        /// </summary>
        internal static string Vinylchloride {
            get {
                return ResourceManager.GetString("Vinylchloride", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Поиск локализованной строки, похожей на Уайт спирит.
        /// </summary>
        internal static string White_spirit {
            get {
                return ResourceManager.GetString("White_spirit", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Поиск локализованной строки, похожей на Wifi Channel.
        /// </summary>
        internal static string WifiChannel {
            get {
                return ResourceManager.GetString("WifiChannel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Поиск локализованной строки, похожей на Защита от записи.
        /// </summary>
        internal static string WriteProtect {
            get {
                return ResourceManager.GetString("WriteProtect", resourceCulture);
            }
        }
    }
}
