/*
 * Builds outgoing text-protocol commands and parses replies. A message is rendered as the mnemonic
 * plus comma-separated arguments, then encoded as ASCII with CR LF appended. A reply is split on
 * commas: the whole field array is passed to DeviceFlags, Args keeps fields from index 2 on, and
 * Error looks for an err code in Args[0].
 */
using System;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;

namespace Valberio.Equipment.SMD4Api.Protocol
{
    internal class TextProtocolMessage : Message
    {
        /// <summary>
        /// Text mnemonic which is text-protocol function or setting.
        /// </summary>
        public string Mnemonic { get; set; }

        /// <summary>
        /// Message parameters
        /// </summary>
        public string[] Args { get; set; }

        public TextProtocolMessage(string mnemonic, string[] args)
        {
            Mnemonic = mnemonic;
            Args = args;
        }

        public override string ToString()
        {
            // With no arguments the mnemonic stands alone; arguments {"1","2"} on mnemonic M give
            // "M,1,2". A null Args throws.
            return Mnemonic + 
                (Args.Length>0 ? "," + string.Join(",", Args) : string.Empty);
        }

        public byte[] ToBytesPlusCrlf()
        {
            return Encoding.ASCII.GetBytes(ToString() + "\r\n");
        }
    }
        
    public class TextProtocolReply
    {
        public DeviceFlags Flags { get; private set; }
        public string CompleteReply { get; private set; }

        /// <summary>
        /// Remaining string values after the status and error flags, sperated
        /// with commas.
        /// </summary>
        public string[] Args { get; private set; }

        /// <summary>
        /// Keeps the unsplit text in CompleteReply. A reply built from a string array alone leaves
        /// CompleteReply null.
        /// </summary>
        public TextProtocolReply(string args) : this(args.Split(new char[] { ',' }))
        {
            CompleteReply = args;
        }

        /// <summary>
        /// Decodes count bytes as ASCII, trims, and removes every LF and CR, including any inside
        /// the text. For example, "a,b\r\n" becomes "a,b" before the string constructor splits it.
        /// </summary>
        public TextProtocolReply(byte[] bytes, int count) 
            : this(new Func<string>(
                () => Encoding.ASCII.GetString(bytes, 0, count)
                .Trim().Replace("\n", string.Empty).Trim().Replace("\r", string.Empty)).Invoke())
        {
        }

        /// <summary>
        /// Fewer than two fields throws InvalidDataException. Otherwise Args gets everything after
        /// the first two fields, so "s,e,x,y" gives Args {"x","y"}, and exactly two fields gives an
        /// empty Args.
        /// </summary>
        public TextProtocolReply(string[] args)
        {
            if (args.Length < 2)
            {
                throw new System.IO.InvalidDataException(
                    string.Format("Response argument count = {0}, expected >= 2",
                    args.Length));
            }

            Flags = new DeviceFlags(args);
            Args = new string[args.Length - 2];
            Array.Copy(args, 2, Args, 0, args.Length - 2);            
        }

        public TransactionResult Error
        {
            get
            {
                if (Args.Length>0)
                {
                    // Matches "err", a space and an optionally negative integer anywhere in
                    // Args[0], ignoring case. For example, "ERR -3" gives (TransactionResult)(-3).
                    // No match, or no Args at all, gives None.
                    Regex error= new Regex(@"(?:err) (\-?\d+)", RegexOptions.IgnoreCase);
                    Match match = error.Match(Args[0]);
                    if (match.Success)
                    {
                        return (TransactionResult)Convert.ToInt32(match.Groups[1].Value);
                    }
                }

                return TransactionResult.None;
            }
        }

        public override string ToString()
        {
            return string.Format("Status flags: {0}, Error flags: {1}, Payload: {2}",
                 Flags.Status, Flags.Error, string.Join(", ", Args));
        }
    }
}
