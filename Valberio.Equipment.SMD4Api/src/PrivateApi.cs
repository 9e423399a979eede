/*
 * Groups device operations that are hidden from ordinary callers: test pass flags, serial numbers,
 * UUID, user tier, debug sound and temperature hooks, memory tests, flash erase and internal store
 * commands. The constructor creates one node per operation, all sharing the same ISendReceive.
 * Each member is a thin wrapper that calls Read or Write on its node, so every property get or set
 * is a fresh round trip to the device and nothing is cached. Commands that carry no payload are
 * triggered by writing null.
 */
using Valberio.Equipment.SMD4Api.Enums;
using Valberio.Equipment.SMD4Api.NodeProperties;
using System;
using System.ComponentModel;

namespace Valberio.Equipment.SMD4Api
{
    /// <summary>
    /// EditorBrowsable(Never) hides the class from IntelliSense, though it stays public and
    /// callable.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    public class PrivateApi
    {
        internal NodeBoardSerialNumberPrivate boardSerialNumber;
        internal NodeGetIoJoystick getIoJoystick;
        internal NodeGetIoSdelfio getIoSdelfio;
        internal NodeMakeSound makeSound;
        internal NodeSdramTest sdramTest;
        internal NodeProductSerialNumberPrivate productSerialNumber;
        internal NodeTemperatureFastPrivate temperatureFast;
        internal NodeUserTierPrivate userTier;
        internal NodeUuidPrivate uuid;
        internal NodeQspiFlashEraseCommand qspiFlashErase;
        internal NodeBoardTestPassFlagPrivate boardTestPassFlag;
        internal NodePostSoakTestPassFlagPrivate postSoakTestPassFlag;
        internal NodeIntegrationTestPassFlagPrivate integrationTestPassFlag;
        internal NodeThermocoupleSampleIntervalPrivate thermocoupleSampleInterval;
        internal NodeStoreInternalCommand storeInternal;
        internal NodeEncoderGpioWriteCommand encoderGpioWrite;
        internal NodeEncoderBoardSerialNumberPrivate encoderBoardSerialNumberPrivate;
        internal NodeEncoderStoreInternalCommandPrivate encoderStoreInternal;

        /// <summary>
        /// Every node receives the same coms object, so all of them share one connection and its
        /// current protocol setting.
        /// </summary>
        public PrivateApi(ISendReceive coms)
        {
            boardSerialNumber = new NodeBoardSerialNumberPrivate(coms);
            getIoJoystick = new NodeGetIoJoystick(coms);
            getIoSdelfio = new NodeGetIoSdelfio(coms);
            makeSound = new NodeMakeSound(coms);
            sdramTest = new NodeSdramTest(coms);
            productSerialNumber = new NodeProductSerialNumberPrivate(coms);
            temperatureFast = new NodeTemperatureFastPrivate(coms);
            userTier = new NodeUserTierPrivate(coms);
            uuid = new NodeUuidPrivate(coms);
            qspiFlashErase = new NodeQspiFlashEraseCommand(coms);
            boardTestPassFlag = new NodeBoardTestPassFlagPrivate(coms);
            postSoakTestPassFlag = new NodePostSoakTestPassFlagPrivate(coms);
            integrationTestPassFlag = new NodeIntegrationTestPassFlagPrivate(coms);
            thermocoupleSampleInterval = new NodeThermocoupleSampleIntervalPrivate(coms);
            storeInternal = new NodeStoreInternalCommand(coms);
            encoderGpioWrite = new NodeEncoderGpioWriteCommand(coms);
            encoderBoardSerialNumberPrivate = new NodeEncoderBoardSerialNumberPrivate(coms);
            encoderStoreInternal = new NodeEncoderStoreInternalCommandPrivate(coms);
        }

        /// <summary>
        /// Each access queries the device again. Reading the property twice sends two requests.
        /// </summary>
        public JoystickPin JoystickPins => getIoJoystick.Read();

        public void MakeSound(Sound snd) => makeSound.Write(snd);

        public SdelfioPin SdelfioPins => getIoSdelfio.Read();

        public SdramTestResult SdramTest() => sdramTest.Read();

        /// <summary>
        /// The getter reads from the device and the setter writes to it on every access.
        /// </summary>
        public BoardSerialNumber BoardSerialNumber { get => boardSerialNumber.Read(); set => boardSerialNumber.Write(value); }

        /// <summary>
        /// If the device returns no serial argument, the getter yields an empty ProductSerialNumber
        /// instead of throwing.
        /// </summary>
        public ProductSerialNumber ProductSerialNumber { get => productSerialNumber.Read(); set => productSerialNumber.Write(value); }

        /// <summary>
        /// The tier and the password are sent together as one tuple value in a single write.
        /// </summary>
        public void SetUserTier(UserTier utier, string password) => userTier.Write((utier, password));

        /// <summary>
        /// This property has a setter only. The flag cannot be read back through it.
        /// </summary>
        public bool TemperatureFast { set => temperatureFast.Write(value); }

        public Guid Uuid { get => uuid.Read(); set => uuid.Write(value); }

        /// <summary>
        /// The erase command has no payload, so null is written to trigger it.
        /// </summary>
        public void QspiFlashErase() => qspiFlashErase.Write(null);

        public bool BoardTestPassFlag { get => boardTestPassFlag.Read(); set => boardTestPassFlag.Write(value); }

        public bool PostSoakTestPassFlag { get => postSoakTestPassFlag.Read(); set => postSoakTestPassFlag.Write(value); }

        public bool IntegrationTestPassFlag { get => integrationTestPassFlag.Read(); set => integrationTestPassFlag.Write(value); }


        public uint ThermocoupleSampleInterval { get => thermocoupleSampleInterval.Read(); set => thermocoupleSampleInterval.Write(value); }

        /// <summary>
        /// Like QspiFlashErase, this triggers a payloadless command by writing null.
        /// </summary>
        public void StorePrivate() => storeInternal.Write(null);

        /// <summary>
        /// A new EncoderGpio is built for each call from the given pin and state.
        /// </summary>
        public void EncoderGpioWrite(EncoderGpioPin pin, bool state) => encoderGpioWrite.Write(new EncoderGpio { Pin = pin, State = state });
        /// <summary>
        /// This uses the same BoardSerialNumber type as the main board's serial number but goes
        /// through a separate encoder node.
        /// </summary>
        public BoardSerialNumber EncoderBoardSerialNumber { get => encoderBoardSerialNumberPrivate.Read(); set => encoderBoardSerialNumberPrivate.Write(value); }

        /// <summary>
        /// This triggers the encoder's internal store command with no payload.
        /// </summary>
        public void EncoderStoreInternal() => encoderStoreInternal.Write(null);
    }
}
