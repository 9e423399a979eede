/*
 * Exposes encoder settings and readings as plain properties and methods, each backed by a node
 * object bound to one shared ISendReceive channel. The constructor builds every node over that
 * same channel. After that, every getter does a fresh device read and every setter a device write,
 * with no caching between them, so two reads of one property can differ. Parameterless commands
 * are sent by writing null to their node. The incremental P/Q limits group is its own sub-API on
 * the same channel.
 */
using Valberio.Equipment.SMD4Api.Api;
using System;
using System.ComponentModel;

namespace Valberio.Equipment.SMD4Api
{
    public class EncoderApi
    {
        internal NodeEncoderBoardSerialNumber boardSerialNumber;
        internal NodeEncoderReading reading;
        internal NodeEncoderFirmwareVersion firmwareVersion;
        internal NodeEncoderOnline online;
        internal NodeEncoderSelect select;
        internal NodeEncoderIncrementalUseSignalE incrementalUseSignalE;
        internal NodeEncoderDisplacementPerCount displacementPerCount;
        internal NodeEncoderOffsetPosition offsetPosition;
        internal NodeEncoderOffsetPositionRelative offsetPositionRelative;
        internal NodeEncoderOffsetSpeed offsetSpeed;
        internal NodeEncoderOffsetSpeedRelative offsetSpeedRelative;
        internal NodeEncoderFlip flip;
        internal NodeEncoderIncrementalResetZCommand resetZCommand;
        internal NodeEncoderFlipAutoset nodeAutoset;
        internal NodeEncoderReadingRaw readingRaw;

        public EncoderIncrementalPqLimitsApi IncrementalPqLimits { get; private set; }

        /// <summary>
        /// Every node and the limits sub-API receive the same Coms instance, so they all talk over
        /// one connection.
        /// </summary>
        public EncoderApi(ISendReceive Coms)
        {
            this.boardSerialNumber = new NodeEncoderBoardSerialNumber(Coms);
            this.reading = new NodeEncoderReading(Coms);
            this.firmwareVersion = new NodeEncoderFirmwareVersion(Coms);
            this.online = new NodeEncoderOnline(Coms);
            this.select = new NodeEncoderSelect(Coms);
            this.incrementalUseSignalE = new NodeEncoderIncrementalUseSignalE(Coms);
            this.displacementPerCount = new NodeEncoderDisplacementPerCount(Coms);
            this.offsetPosition = new NodeEncoderOffsetPosition(Coms);
            this.offsetPositionRelative = new NodeEncoderOffsetPositionRelative(Coms);
            this.offsetSpeed = new NodeEncoderOffsetSpeed(Coms);
            this.offsetSpeedRelative = new NodeEncoderOffsetSpeedRelative(Coms);
            this.flip = new NodeEncoderFlip(Coms);
            this.resetZCommand = new NodeEncoderIncrementalResetZCommand(Coms);
            this.nodeAutoset = new NodeEncoderFlipAutoset(Coms);
            this.readingRaw = new NodeEncoderReadingRaw(Coms);

            this.IncrementalPqLimits = new EncoderIncrementalPqLimitsApi(Coms);
        }

        /// <summary>
        /// Returns whatever the node's read produces; the node supplies its own fallback when the
        /// read fails.
        /// </summary>
        public BoardSerialNumber BoardSerialNumber
        {
            get => this.boardSerialNumber.Read();
        }

        /// <summary>
        /// Each access issues a new read. Copy the result to a local when several fields of one
        /// sample are needed, otherwise they may come from different reads.
        /// </summary>
        public EncoderData Readout
        {
            get => this.reading.Read();
        }

        /// <summary>
        /// Hidden from editor completion lists but still public and callable. It returns the
        /// reading without the displacement fields that Readout carries.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public EncoderDataRaw ReadoutRaw
        {
            get => this.readingRaw.Read();
        }

        /// <summary>
        /// The setter sends the value straight to the device, and a following get reads it back
        /// from the device rather than from this object.
        /// </summary>
        public double OffsetPosition
        {
            get => this.offsetPosition.Read();
            set => this.offsetPosition.Write(value);
        }

        /// <summary>
        /// A separate device parameter (ENC:OFS2) from OffsetPosition; writing one does not change
        /// the other here.
        /// </summary>
        public double OffsetPositionRelative
        {
            get => this.offsetPositionRelative.Read();
            set => this.offsetPositionRelative.Write(value);
        }

        public double OffsetSpeed
        {
            get => this.offsetSpeed.Read();
            set => this.offsetSpeed.Write(value);
        }

        public double OffsetSpeedRelative
        {
            get => this.offsetSpeedRelative.Read();
            set => this.offsetSpeedRelative.Write(value);
        }

        public FirmwareVersion FirmwareVersion
        {
            get => this.firmwareVersion.Read();
        }

        public Boolean Online
        {
            get => this.online.Read();
        }

        /// <summary>
        /// Reads and writes the encoder type as an enum value; the node does the text conversion.
        /// </summary>
        public EncoderType Selection
        {
            get => this.select.Read();
            set => this.select.Write(value);
        }

        public Boolean UseIncrementalSignalE
        {
            get => this.incrementalUseSignalE.Read();
            set => this.incrementalUseSignalE.Write(value);
        }

        public double DisplacementPerCount
        {
            get => this.displacementPerCount.Read();
            set => this.displacementPerCount.Write(value);
        }

        public Boolean Flip
        {
            get => this.flip.Read();
            set => this.flip.Write(value);
        }

        /// <summary>
        /// Null is passed because the command node carries no payload.
        /// </summary>
        public void IncrementalResetZ()
        {
            this.resetZCommand.Write(null);
        }

        /// <summary>
        /// Same pattern as IncrementalResetZ: a null write sends the autoset command.
        /// </summary>
        public void FlipAutoset()
        {
            this.nodeAutoset.Write(null);
        }

    }
}
