/*
 * Drives the DTM's three calibration workflows and the manual correction-curve input against a
 * simulated IDK-10 through Rig.Uni, which sends a command for a logic id and returns the state the
 * DTM answers with. Each helper casts that state to its workflow's type and fixes the gas index
 * and point count, so a test only picks the step and the concentration. Steps run in the order a
 * user would click them. The asserts then read back the returned state, the online dataset and
 * fields of the simulated device, to see what reached the device.
 */
using System.Linq;
using Xunit;
using ZALDEFEN.IDK10_HART.Dtm.Shared.DtmUiMessage;
using GasStep = ZALDEFEN.IDK10_HART.Dtm.Shared.DtmUiMessage.GasCalibrationCommand.CalibrationCommand;
using AdditionalStep = ZALDEFEN.IDK10_HART.Dtm.Shared.DtmUiMessage.AdditionalGasCalibrationCommand.CalibrationCommand;
using ThermoStep = ZALDEFEN.IDK10_HART.Dtm.Shared.DtmUiMessage.ThermocatalicGasCalibrationCommand.CalibrationCommand;

namespace Tests
{
    public class CalibrationTests
    {
        /// <summary>
        /// CalibratingConcentration defaults to 0 for steps such as UpdateState that carry no gas
        /// value.
        /// </summary>
        private static GasCalibrationState Gas(Rig rig, GasStep command, float concentration = 0)
            => (GasCalibrationState)rig.Uni(DtmLogicId.GasCalibration, new GasCalibrationCommand { Command = command, CalibratingConcentration = concentration });

        /// <summary>
        /// Always additional gas 2 with three points; the first byte of the saved table is later
        /// checked against this 2.
        /// </summary>
        private static AdditionalGasCalibrationState Additional(Rig rig, AdditionalStep command, float concentration = 0)
            => (AdditionalGasCalibrationState)rig.Uni(DtmLogicId.AdditionalGasCalibration, new AdditionalGasCalibrationCommand { Command = command, AdditionalGasIndex = 2, PointsCount = 3, Concentration = concentration });

        /// <summary>
        /// Always calibration gas 5 with three points; an accepted save is later expected to leave
        /// this 5 in Config[16].
        /// </summary>
        private static ThermocatalicGasCalibrationState Thermo(Rig rig, ThermoStep command, float concentration = 0)
            => (ThermocatalicGasCalibrationState)rig.Uni(DtmLogicId.ThermocatalicGasCalibration, new ThermocatalicGasCalibrationCommand { Command = command, CalibrationGasIndex = 5, PointsCount = 3, Concentration = concentration });

        /// <summary>
        /// Returns element 0 of an online parameter as object, so Assert.Equal compares boxed
        /// values and the expected value must have the stored type (float, ushort).
        /// </summary>
        private static object Online(Rig rig, string id) => rig.Dtm.OnlineDataset.ParameterAccess.GetParameter(id).GetProperty<object>(0);

        [Fact]
        public void MainSensorGasCalibrationRunsUntilTheDeviceCompletesTheTrim()
        {
            var rig = new Rig().Online();

            // Before any step, UpdateState already reports both trim points as supported.
            var idle = Gas(rig, GasStep.UpdateState);
            Assert.True(idle.LowerTrimPointSupporter && idle.UpperTrimPointSupporter);

            // A span calibration at 60 starts processing; a zero request sent while it runs is not
            // started and only returns the busy message.
            Assert.True(Gas(rig, GasStep.CalibrationGas, 60).IsCalibrationProcessing);
            Assert.Equal("Calibration already running", Gas(rig, GasStep.CalibrationZero).CalibrationResultMessage);
            // The first poll after the start still reports processing and the second reports
            // completion, after which the device's upper trim point holds the 60 sent.
            Assert.True(Gas(rig, GasStep.UpdateState).IsCalibrationProcessing);
            var done = Gas(rig, GasStep.UpdateState);

            Assert.True(done.IsComplete && !done.IsCalibrationProcessing);
            Assert.Equal(60f, rig.Device.UpperTrimPoint);
        }

        [Fact]
        public void MainSensorZeroCompletesAndAGasOutsideTheRangeFaults()
        {
            var rig = new Rig().Online();
            // A non-zero lower trim point lets the later check for 0 prove that the zero
            // calibration wrote it.
            rig.Device.LowerTrimPoint = 2;
            Gas(rig, GasStep.UpdateState);

            Gas(rig, GasStep.CalibrationZero);
            Gas(rig, GasStep.UpdateState);
            Assert.True(Gas(rig, GasStep.UpdateState).IsComplete);
            Assert.Equal(0f, rig.Device.LowerTrimPoint);

            // 150 is refused at once: the returned state is already a fault and the upper trim
            // point is left at 50, so nothing was trimmed.
            var fault = Gas(rig, GasStep.CalibrationGas, 150);
            Assert.True(fault.IsFault);
            Assert.Equal("Trim point value out of range", fault.CalibrationResultMessage);
            Assert.Equal(50f, rig.Device.UpperTrimPoint);
        }

        [Fact]
        public void ManualInputReadsTheCorrectionCurveOfAGas()
        {
            var rig = new Rig().Online();
            // The assert below reads 15 and 1.5 as point 1's concentration and factor and 35 as
            // point 2's concentration, so the values after the first entry run in
            // concentration-factor pairs.
            rig.Device.CorrectionCurves[4] = new float[] { 2, 15, 1.5f, 35, 1.2f, 0, 0 };

            var state = (AdditionalGasManualInputState)rig.Uni(DtmLogicId.AdditionalGasManualInput, new AdditionalGasManualInputCommand { Command = AdditionalGasManualInputCommand.CalibrationCommand.ReadCorrFactor, AdditionalGasIndex = 4 });
            // Lowering the point count to 2 enables points 1 and 2 and disables point 3.
            var two = (AdditionalGasManualInputState)rig.Uni(DtmLogicId.AdditionalGasManualInput, new AdditionalGasManualInputCommand { Command = AdditionalGasManualInputCommand.CalibrationCommand.ChangePointCount, AdditionalGasIndex = 4, PointsCount = 2 });

            Assert.Equal((15f, 1.5f, 35f), ((float)Online(rig, "AdditionalGasPoint1Concentration"), (float)Online(rig, "AdditionalGasPoint1CorrFactor"), (float)Online(rig, "AdditionalGasPoint2Concentration")));
            Assert.True(state.IsPointsCountEnabled);
            Assert.True(two.IsPoint1Enabled && two.IsPoint2Enabled && !two.IsPoint3Enabled);
        }

        [Fact]
        public void AdditionalGasCalibrationSavesItsTableOrShowsTheDevicesRefusal()
        {
            var rig = new Rig().Online();
            Assert.True(Additional(rig, AdditionalStep.ChangeCalibrationGas).IsCalibrationAvaible);
            // Starting a run lifts write protection (WriteProtect 0); a save or a cancel is
            // expected to set it back to 1.
            Additional(rig, AdditionalStep.StartCalibration);
            Assert.Equal(0, rig.Device.WriteProtect);
            // UpdateConcentration copies the device's primary variable into the propane
            // concentration of the point being taken, here point 1.
            rig.Device.PrimaryVariable = 18;
            Additional(rig, AdditionalStep.UpdateConcentration);
            Assert.Equal(18f, Online(rig, "CalAdditionalGasPoint1PropaneConc"));
            Additional(rig, AdditionalStep.RememberPoint, 20);
            // After two of three points are remembered, point 3 is enabled and the table is not
            // yet complete.
            var second = Additional(rig, AdditionalStep.RememberPoint, 40);
            Assert.True(second.IsPoint3Enabled && !second.IsComplete);
            // The next reading lands in point 3, showing that each remembered point advanced the
            // current one.
            rig.Device.PrimaryVariable = 57;
            Additional(rig, AdditionalStep.UpdateConcentration);
            Assert.Equal(57f, Online(rig, "CalAdditionalGasPoint3PropaneConc"));
            Assert.True(Additional(rig, AdditionalStep.RememberPoint, 60).IsComplete);

            // An empty ErrorMessage means the table was accepted; its first byte matches the
            // helper's AdditionalGasIndex of 2.
            Assert.Equal("", Additional(rig, AdditionalStep.SaveCalibration).ErrorMessage);
            Assert.Equal((byte)2, rig.Device.AdditionalGasCalibrationTable[0]);
            Assert.Equal(1, rig.Device.WriteProtect);

            // A new run with two points at falling concentrations, 40 then 20, is refused with the
            // text compared below.
            Additional(rig, AdditionalStep.StartCalibration);
            Additional(rig, AdditionalStep.RememberPoint, 40);
            Additional(rig, AdditionalStep.RememberPoint, 20);
            Assert.Equal("Неверные калибровочные данные. Чтобы продолжить работу необходимо отремонтировать преобразователь", Additional(rig, AdditionalStep.SaveCalibration).ErrorMessage);

            // Cancelling an active run ends processing and leaves write protection on.
            Additional(rig, AdditionalStep.StartCalibration);
            Assert.False(Additional(rig, AdditionalStep.CancelCalibration).IsCalibrationProcessing);
            Assert.Equal(1, rig.Device.WriteProtect);
        }

        [Fact]
        public void ThermocatalyticCalibrationWritesTheWorkedGasOnlyWhenTheTableIsAccepted()
        {
            var rig = new Rig().Online();
            Thermo(rig, ThermoStep.ChangeCalibrationGas);
            Thermo(rig, ThermoStep.StartCalibration);
            // Before each point is remembered, the device's ADC code is copied into AdcCodeTkd,
            // pairing codes 100, 900 and 1700 with concentrations 0, 10 and 20.
            foreach (var (adc, concentration) in new[] { ((ushort)100, 0f), ((ushort)900, 10f), ((ushort)1700, 20f) })
            {
                rig.Device.AdcCode = adc;
                Thermo(rig, ThermoStep.UpdateAdcCode);
                Assert.Equal(adc, Online(rig, "AdcCodeTkd"));
                Thermo(rig, ThermoStep.RememberPoint, concentration);
            }

            // An accepted table has 3 in its first byte, Config[16] takes the helper's gas index
            // 5, and write protection is restored.
            Assert.Equal("", Thermo(rig, ThermoStep.SaveCalibration).ErrorMessage);
            Assert.Equal((byte)3, rig.Device.ThermocatalicCalibrationTable[0]);
            Assert.Equal((5L, (byte)1), (rig.Device.Config[16], rig.Device.WriteProtect));

            // Config[16] is cleared so the refused save can be shown not to write it; no
            // UpdateAdcCode runs, so every point keeps code 1700.
            rig.Device.Config[16] = 0;
            Thermo(rig, ThermoStep.StartCalibration);
            // Concentrations 0, 20, 10 are not in rising order, and the save then returns an
            // error.
            Thermo(rig, ThermoStep.RememberPoint, 0);
            Thermo(rig, ThermoStep.RememberPoint, 20);
            Thermo(rig, ThermoStep.RememberPoint, 10);
            Assert.NotEqual("", Thermo(rig, ThermoStep.SaveCalibration).ErrorMessage);
            Assert.Equal(0L, rig.Device.Config[16]);
        }
    }
}
