/*
 * One string of an ExpiringMessageList with the time it was added and its lifetime.
 */
using System;

namespace Torvemex.VFDBox.Common.FormUtils {
    public class ExpiringMessageDto {
        private readonly string value;
        private readonly DateTime addedTime;
        private readonly int timeoutSec;

        public ExpiringMessageDto(string str, int timeoutSec) {
            this.value = str;
            this.timeoutSec = timeoutSec;
            this.addedTime = DateTime.Now;
        }

        public string getValue() { return value; }

        public DateTime getAddedTime() { return addedTime; }

        public double getTimeoutMillisec() { return timeoutSec * 1000.0; }
    }
}
