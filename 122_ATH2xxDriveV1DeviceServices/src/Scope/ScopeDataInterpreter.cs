/*
 * Decodes a scope acquisition frame into channel descriptors, trigger settings, user data entries
 * and interleaved sample points. A public Interprete call sets the configured channel count and
 * points per channel, then the private Interprete resets every result member and walks the byte
 * array with a running index. Header words are big-endian, while sample words are read in host
 * byte order. A read past the end of the array is caught and leaves DataValid false, but results
 * read before the failure stay in Channels, Trigger and UserDatas.
 */
using System;
using System.Collections.Generic;

namespace ATH2xxDriveV1DeviceServices.Scope
{
    internal class ScopeDataInterpreter
    {
         private byte[] scopeData;
        private bool dataValid;
        private int index;
        private ushort numberOfChannels;
        private ushort numberOfPoints;
        private ushort numberOfUserData;
        private uint powerElapsedTime;
        private List<Channel> channels;
        private Trigger trigger;
        private List<UserData> userDatas;
        private ATH2xxScopeUtils myUtils = new ATH2xxScopeUtils();   

        private int NumberOfChannelsConfigured { get; set; }
        private int PointsPerChannel { get; set; }

        /// <summary>
        /// Divided among the configured channels with integer division: 2 channels give 2000 points
        /// each, 3 give 1333, so 3999 samples are read.
        /// </summary>
        private const int TotalNumberOfPoints = 4000;

        public ScopeDataInterpreter()
        {
            dataValid = false;
            index = 0;
            numberOfChannels = 0;
            numberOfPoints = 0;
            numberOfUserData = 0;
            channels = new List<Channel>();
            trigger = new Trigger();
            userDatas = new List<UserData>();
        }


        public ushort NumberOfChannels
        {
            get
            {
                return numberOfChannels;
            }
        }

        public byte[] ScopeFile
        {
            get
            {
                return scopeData;
            }
            set
            {
                scopeData = value;
            }
        }

        public bool DataValid
        {
            get
            {
                return dataValid;
            }
        }

        public ushort NumberOfPoints
        {
            get
            {
                return numberOfPoints;
            }
        }

        public ushort NumberOfUserData
        {
            get
            {
                return numberOfUserData;
            }
        }

        public List<Channel> Channels
        {
            get
            {
                return channels;
            }
        }

        public Trigger Trigger
        {
            get
            {
                return trigger;
            }
        }

        public List<UserData> UserDatas
        {
            get
            {
                return userDatas;
            }
        }

        /// <summary>
        /// A null, empty or zero-leading array keeps the previous NumberOfChannelsConfigured and
        /// PointsPerChannel (0 on a fresh instance); null returns false, and an empty array fails
        /// on the first read.
        /// </summary>
        public bool Interprete(byte[] bytearray)
        {
            // This overload takes the configured channel count from the frame's channel count byte.
            if (bytearray != null && bytearray.Length > 0 && bytearray[0] > 0)
            {
                return this.Interprete(bytearray, bytearray[0]);
            }
            this.ScopeFile = bytearray;

            return this.Interprete();
        }

        internal bool Interprete(byte[] bytearray, int numberOfChannelsConfigured)
        {
            this.ScopeFile = bytearray;
            this.NumberOfChannelsConfigured = numberOfChannelsConfigured;

            // numberOfChannelsConfigured must be nonzero: this division is outside the try block,
            // so 0 throws DivideByZeroException to the caller.
            this.PointsPerChannel = TotalNumberOfPoints / this.NumberOfChannelsConfigured;

            return Interprete();
        }

        private bool Interprete()
        {
            //reset members
            dataValid = false;
            index = 0;
            numberOfChannels = 0;
            numberOfPoints = 0;
            numberOfUserData = 0;
            channels = new List<Channel>();
            trigger = new Trigger();
            userDatas = new List<UserData>();

            //check input
            if (this.scopeData == null)
            {
                return false;
            }

            try
            {
                index = 0;

                //read Number of channels
                numberOfChannels = this.ReadByte(this.ScopeFile, index);
                index++;

                //read Number of points
                numberOfPoints = this.ReadWord(this.ScopeFile, index);

                //read Channels desription
                for (int i = 0; i < this.NumberOfChannelsConfigured; ++i)
                {
                    Channel curChannel = new Channel();
                    // Points are sized by PointsPerChannel, not by the numberOfPoints header word;
                    // the frame's channel byte is likewise only stored, since the loops use
                    // NumberOfChannelsConfigured.
                    curChannel.Points = new int[this.PointsPerChannel];

                    // Moves past the word read just before: the point count at offset 1 for the
                    // first channel, then the previous physical address. Each channel therefore
                    // takes four bytes starting at offset 3; with two channels they sit at 3-6 and
                    // 7-10.
                    index += 2; //empty word

                    curChannel.LogicalAddress = this.ReadWord(this.ScopeFile, index);
                    index += 2;

                    curChannel.PhysicalAddress = this.ReadWord(this.ScopeFile, index);

                    this.channels.Insert(i, curChannel);
                }

                //read Trigger
                index += 2; //empty word
                // With two channels the trigger block runs from offset 11 to 29: logical,
                // physical, four-byte sampling time, two masks, two values, a one-byte operation
                // and the delay.
                trigger.TriggerLogical = this.ReadWord(this.ScopeFile, index);
                index += 2;
                trigger.TriggerPhysical = this.ReadWord(this.ScopeFile, index);
                index += 2;
                trigger.SamplingTime = this.ReadDoubleWord(this.ScopeFile, index);
                index += 4;
                trigger.TriggerMask1 = this.ReadWord(this.ScopeFile, index);
                index += 2;
                trigger.TriggerMask2 = this.ReadWord(this.ScopeFile, index);
                index += 2;
                trigger.TriggerValue1 = this.ReadWord(this.ScopeFile, index);
                index += 2;
                trigger.TriggerValue2 = this.ReadWord(this.ScopeFile, index);
                index += 2;
                trigger.TriggerOperation = this.ReadByte(this.ScopeFile, index);
                index += 1;
                // The unsigned word is reinterpreted as signed, so 0xFFFF gives -1.
                trigger.TriggerDelay = (short)this.ReadWord(this.ScopeFile, index);
                index += 2;

                // read USER_DATA // (a word, whose second byte holds the count)
                numberOfUserData = this.ReadByteForUserData(this.ScopeFile, index);

                // Skips the whole two-byte count word (30-31 in the two-channel layout); each user
                // data entry then takes six bytes: logical, physical and value.
                index += 2;

                for (int i = 0; i < numberOfUserData; ++i)
                {
                    UserData AhUserData = new UserData();

                    AhUserData.LogicalAddress = this.ReadWord(this.ScopeFile, index);
                    index += 2;
                    AhUserData.PhysicalAddress = this.ReadWord(this.ScopeFile, index);
                    index += 2;
                    AhUserData.ParameterValue = this.ReadWord(this.ScopeFile, index);
                    index += 2;

                    this.userDatas.Insert(i, AhUserData);
                }

                // With two channels and no user data this moves index from 32 to 40, so the power
                // elapsed time sits at 40-41 and samples start at 42.
                index += 8; //Timestamps not used

                //Read power elasped time
                powerElapsedTime = this.ReadWord(this.ScopeFile, index);
                index += 2;

                //Read data
                for (int i = 0; i < this.PointsPerChannel; ++i)
                {
                    // Samples are interleaved: every channel for point 0, then every channel for
                    // point 1, each a two-byte word.
                    for (int j = 0; j < this.NumberOfChannelsConfigured; ++j)
                    {
                        int dataValue = this.ReadWordForData(this.ScopeFile, index);

                        this.channels[j].Points.SetValue(dataValue, i);
                        index += 2;
                    }
                }

                //file is valid
                this.dataValid = true;
            }
            catch (Exception e)
            {
                // Covers reads past the array end; members already filled are not cleared.
                dataValid = false;
            }

            return dataValid;
        }

        private ushort ReadByte(byte[] ScopeFile, int index)
        {
            ushort result;

            //get word within byte array
            result = ScopeFile[index];


            return result;
        }

        /// <summary>
        /// Takes the second byte of the word at index, the low byte in big-endian order, so the
        /// count ranges from 0 to 255.
        /// </summary>
        private ushort ReadByteForUserData(byte[] ScopeFile, int index)
        {
            ushort result;

            //get word within byte array
            result = ScopeFile[index+1];


            return result;
        }

        /// <summary>
        /// Unlike ReadWord, nothing is reversed here: the sample is read in host byte order as a
        /// signed 16-bit value and widened to int.
        /// </summary>
        private int ReadWordForData(byte[] bytearray, int index)
        {
            int result;
            byte[] word = new byte[2];

            //get word within byte array
            Array.Copy(bytearray, index, word, 0, 2);

            //convert and return word value
            result = BitConverter.ToInt16(word, 0);

            return result;
        }

        /// <summary>
        /// Reads a big-endian word: on a little-endian host the bytes 0x12 0x34 are reversed before
        /// conversion, giving 0x1234.
        /// </summary>
        private ushort ReadWord(byte[] bytearray, int index)
        {
            ushort result;
            byte[] word = new byte[2];

            //get word within byte array
            Array.Copy(bytearray, index, word, 0, 2);

            if (BitConverter.IsLittleEndian)
            {
                Array.Reverse(word, 0, 2);
            }

            //convert and return word value
            result = BitConverter.ToUInt16(word, 0);

            return result;
        }

        /// <summary>
        /// Uses the same big-endian handling as ReadWord, over four bytes.
        /// </summary>
        private UInt32 ReadDoubleWord(byte[] bytearray, int index)
        {
            UInt32 result;
            byte[] doubleWord = new byte[4];

            //get double word within byte array
            Array.Copy(bytearray, index, doubleWord, 0, 4);

            if (BitConverter.IsLittleEndian)
            {
                Array.Reverse(doubleWord, 0, 4);
            }

            //convert and return word value
            result = BitConverter.ToUInt32(doubleWord, 0);

            return result;
        }
        
    }
}
