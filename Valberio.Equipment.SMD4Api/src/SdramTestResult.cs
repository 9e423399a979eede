/*
 * Holds a test outcome flag and two 32-bit result words, set once by the constructor and read-only
 * afterwards.
 */
using System;

namespace Valberio.Equipment.SMD4Api
{
    public class SdramTestResult
    {
        public Boolean Result { get; private set; }
        public UInt32 DataBusResult { get; private set; }
        public UInt32 RegionTestResult { get; private set; }

        public SdramTestResult(Boolean result, UInt32 dataBusResult, UInt32 regionTestResult)
        {
            Result = result;
            DataBusResult = dataBusResult;
            RegionTestResult = regionTestResult;
        }
    }
}
