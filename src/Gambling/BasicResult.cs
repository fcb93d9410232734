/*
 * Holds one serializable result category plus a checked flag that always starts as false.
 */
using System;

namespace Gambling
{
    [Serializable]
    public class BasicResult
    {
        public CommonResultType resultType;

        public bool isChecked;

        public BasicResult(CommonResultType _resultType)
        {
            this.resultType = _resultType;
            this.isChecked = false;
        }
    }
}
