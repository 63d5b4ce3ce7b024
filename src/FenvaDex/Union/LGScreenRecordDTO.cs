/*
 * Holds a screen-record operation in Operate; unlike the other DTOs it creates no Java object, and
 * its setters change no state.
 */
using UnityEngine;

namespace FenvaDex.Union
{
    
    public sealed class LGScreenRecordDTO
    {
        public LGScreenRecordDTO()
        {
        }

        public LGScreenRecordOperate Operate { get; set; }

        public void SetIsNeedEditor(bool isNeed)
        {

        }

        public void SetFrameIntervalKey(int frameInterval)
        {

        }

        public void SetAverageBit(double averageBits) {
           
        }
    }
}
