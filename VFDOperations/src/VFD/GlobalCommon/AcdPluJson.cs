/*
 * JSON shapes of the vendor server's command acknowledgement ("efdacd") and of its encrypted
 * item list reply to "fdplu2" ("fdcommand.progplu").
 */
namespace VFD.GlobalCommon.ACD
{
    public class ServerMessageResponseAcdJson { public EFDACD efdacd; public string msg_token; }
    public class EFDACD { public int acdcode; public string cmdid; public string logdate; public string processdate; public string regid; }
}

namespace VFD.GlobalCommon.Plu
{
    public class PluResponseJson { public FdCommand fdcommand; }
    public class FdCommand { public ProgPlu progplu; }
    public class ProgPlu { public PluItems items; }
    public class PluItems { public PluItem[] item; }
    public class PluItem { public string disp; public string gid; public string lid; public string measurementunit; public decimal amount; public string currency; }
}
