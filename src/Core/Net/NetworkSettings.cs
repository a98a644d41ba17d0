using System;

namespace Core.Net
{
    /// <summary>
    /// The message ids a core module sends its requests with: the payment package list (PPL), purchase
    /// validation (VPP), the order list (OTL), the first-time-purchase check (FTA) and the refund ids
    /// (FRID), and the type that reads the package list.
    /// </summary>
    public class NetworkSettings
    {
        public int PPL { get; private set; }
        public int VPP { get; private set; }
        public int OTL { get; private set; }
        public int FTA { get; private set; }
        public int FRID { get; private set; }
        public Type PPLParserType { get; private set; }

        public void SetPPL(int id)
        {
            PPL = id;
        }

        public void SetVPP(int id)
        {
            VPP = id;
        }

        public void SetOTL(int id)
        {
            OTL = id;
        }

        public void SetFTA(int id)
        {
            FTA = id;
        }

        public void SetFRID(int id)
        {
            FRID = id;
        }

        public void SetPPLParserType<T>()
        {
            PPLParserType = typeof(T);
        }
    }
}
