/*
 * Class with only an empty constructor; it holds no state.
 */
using CodesysNetVars;

namespace norletro.PLC
{
    class PLCUtility
    {
        public PLCUtility()
        {
           
        }


    }
}
