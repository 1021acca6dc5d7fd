/*
 * Declares internal interfaces, each a set of Fire methods that an implementer must supply to
 * receive error codes with descriptions, status messages, connection status codes, byte packets in
 * each direction and, for a few, extra callbacks that carry string fields. Every interface
 * declares FireError(int, string); the others add Status, a Connected/Disconnected pair or a
 * DataPacketIn/Out pair in a few fixed combinations. Most extend TT, while sJJ, sJV, sJX, sMw,
 * sVJ, sVp, seJ, seM and seU stand alone with FireError only. Many interfaces have identical
 * members yet are separate types, so implementing one never satisfies another.
 */
namespace quadeNex
{
    /// <summary>
    /// Six-member shape: FireError, Connected and Disconnected each with a status code and
    /// description, free-text FireStatus, and one byte[] callback for each packet direction. Many
    /// interfaces below repeat it exactly.
    /// </summary>
    internal interface sJA : TT
    {
        void FireError(int errorCode, string description);
        void FireConnected(int statusCode, string description);
        void FireDisconnected(int statusCode, string description);
        void FireStatus(string message);
        void FireDataPacketIn(byte[] dataPacket);
        void FireDataPacketOut(byte[] dataPacket);
    }

    /// <summary>
    /// Same six members as sJA, but a distinct type. A class can be used where sJC is required only
    /// if it implements sJC itself, whatever else it implements.
    /// </summary>
    internal interface sJC : TT
    {
        void FireError(int errorCode, string description);
        void FireConnected(int statusCode, string description);
        void FireDisconnected(int statusCode, string description);
        void FireStatus(string message);
        void FireDataPacketIn(byte[] dataPacket);
        void FireDataPacketOut(byte[] dataPacket);
    }

    /// <summary>
    /// Same members as sJA, with the packet callbacks listed before the connection ones. Member
    /// order in a C# interface has no effect on implementers.
    /// </summary>
    internal interface sJD : TT
    {
        void FireError(int errorCode, string description);
        void FireDataPacketIn(byte[] dataPacket);
        void FireDataPacketOut(byte[] dataPacket);
        void FireConnected(int statusCode, string description);
        void FireDisconnected(int statusCode, string description);
        void FireStatus(string message);
    }

    /// <summary>
    /// A class implementing several of these six-member interfaces can satisfy the matching members
    /// of all of them with one public method each, because the signatures are identical.
    /// </summary>
    internal interface sJG : TT
    {
        void FireError(int errorCode, string description);
        void FireConnected(int statusCode, string description);
        void FireDisconnected(int statusCode, string description);
        void FireStatus(string message);
        void FireDataPacketIn(byte[] dataPacket);
        void FireDataPacketOut(byte[] dataPacket);
    }

    /// <summary>
    /// Error and status callbacks only, with no connection or packet members; sJK, sJb, sJl, sJr
    /// and sJw have the same shape.
    /// </summary>
    internal interface sJH : TT
    {
        void FireError(int errorCode, string description);
        void FireStatus(string message);
    }

    /// <summary>
    /// Six-member shape again; nothing in the interface limits the range of statusCode or
    /// errorCode, so that is left to callers and implementers.
    /// </summary>
    internal interface sJI : TT
    {
        void FireError(int errorCode, string description);
        void FireConnected(int statusCode, string description);
        void FireDisconnected(int statusCode, string description);
        void FireStatus(string message);
        void FireDataPacketIn(byte[] dataPacket);
        void FireDataPacketOut(byte[] dataPacket);
    }

    /// <summary>
    /// Does not extend TT, so an implementer owes only FireError, and this interface alone does not
    /// make an object usable as TT.
    /// </summary>
    internal interface sJJ
    {
        void FireError(int errorCode, string description);
    }

    internal interface sJK : TT
    {
        void FireError(int errorCode, string description);
        void FireStatus(string message);
    }

    /// <summary>
    /// Six-member shape, identical to sJA.
    /// </summary>
    internal interface sJM : TT
    {
        void FireError(int errorCode, string description);
        void FireConnected(int statusCode, string description);
        void FireDisconnected(int statusCode, string description);
        void FireStatus(string message);
        void FireDataPacketIn(byte[] dataPacket);
        void FireDataPacketOut(byte[] dataPacket);
    }

    /// <summary>
    /// Same six members, in the same order as sJD.
    /// </summary>
    internal interface sJN : TT
    {
        void FireError(int errorCode, string description);
        void FireDataPacketIn(byte[] dataPacket);
        void FireDataPacketOut(byte[] dataPacket);
        void FireConnected(int statusCode, string description);
        void FireDisconnected(int statusCode, string description);
        void FireStatus(string message);
    }

    internal interface sJT : TT
    {
        void FireError(int errorCode, string description);
        void FireConnected(int statusCode, string description);
        void FireDisconnected(int statusCode, string description);
        void FireStatus(string message);
        void FireDataPacketIn(byte[] dataPacket);
        void FireDataPacketOut(byte[] dataPacket);
    }

    internal interface sJU : TT
    {
        void FireError(int errorCode, string description);
        void FireConnected(int statusCode, string description);
        void FireDisconnected(int statusCode, string description);
        void FireStatus(string message);
        void FireDataPacketIn(byte[] dataPacket);
        void FireDataPacketOut(byte[] dataPacket);
    }

    /// <summary>
    /// Standalone FireError-only contract with the same shape as sJJ.
    /// </summary>
    internal interface sJV
    {
        void FireError(int errorCode, string description);
    }

    /// <summary>
    /// Another standalone single-method contract; a class implementing it together with sJJ and sJV
    /// can serve all three with one public FireError.
    /// </summary>
    internal interface sJX
    {
        void FireError(int errorCode, string description);
    }

    internal interface sJb : TT
    {
        void FireError(int errorCode, string description);
        void FireStatus(string message);
    }

    /// <summary>
    /// The widest contract here: the six-member shape plus FireSpecificPoll and
    /// FireRevisionInquiry.
    /// </summary>
    internal interface sJe : TT
    {
        void FireError(int errorCode, string description);
        void FireDataPacketIn(byte[] dataPacket);
        void FireDataPacketOut(byte[] dataPacket);
        /// <summary>
        /// Both extra callbacks take an int code and a string array. The interface sets no length
        /// or null rule for fields, so implementers cannot assume a fixed number of entries.
        /// </summary>
        void FireSpecificPoll(int code, string[] fields);
        /// <summary>
        /// Same signature as FireSpecificPoll, so a shared handler can tell the two events apart
        /// only by which method was called.
        /// </summary>
        void FireRevisionInquiry(int code, string[] fields);
        void FireConnected(int statusCode, string description);
        void FireDisconnected(int statusCode, string description);
        void FireStatus(string message);
    }

    /// <summary>
    /// Six-member shape, identical to sJA.
    /// </summary>
    internal interface sJf : TT
    {
        void FireError(int errorCode, string description);
        void FireConnected(int statusCode, string description);
        void FireDisconnected(int statusCode, string description);
        void FireStatus(string message);
        void FireDataPacketIn(byte[] dataPacket);
        void FireDataPacketOut(byte[] dataPacket);
    }

    internal interface sJl : TT
    {
        void FireError(int errorCode, string description);
        void FireStatus(string message);
    }

    internal interface sJo : TT
    {
        void FireError(int errorCode, string description);
        void FireConnected(int statusCode, string description);
        void FireDisconnected(int statusCode, string description);
        void FireStatus(string message);
        void FireDataPacketIn(byte[] dataPacket);
        void FireDataPacketOut(byte[] dataPacket);
    }

    internal interface sJp : TT
    {
        void FireError(int errorCode, string description);
        void FireConnected(int statusCode, string description);
        void FireDisconnected(int statusCode, string description);
        void FireStatus(string message);
        void FireDataPacketIn(byte[] dataPacket);
        void FireDataPacketOut(byte[] dataPacket);
    }

    internal interface sJq : TT
    {
        void FireError(int errorCode, string description);
        void FireConnected(int statusCode, string description);
        void FireDisconnected(int statusCode, string description);
        void FireStatus(string message);
        void FireDataPacketIn(byte[] dataPacket);
        void FireDataPacketOut(byte[] dataPacket);
    }

    internal interface sJr : TT
    {
        void FireError(int errorCode, string description);
        void FireStatus(string message);
    }

    internal interface sJs : TT
    {
        void FireError(int errorCode, string description);
        void FireConnected(int statusCode, string description);
        void FireDisconnected(int statusCode, string description);
        void FireStatus(string message);
        void FireDataPacketIn(byte[] dataPacket);
        void FireDataPacketOut(byte[] dataPacket);
    }

    internal interface sJw : TT
    {
        void FireError(int errorCode, string description);
        void FireStatus(string message);
    }

    /// <summary>
    /// Six members, with the packet callbacks listed first as in sJD and sJN.
    /// </summary>
    internal interface sJy : TT
    {
        void FireError(int errorCode, string description);
        void FireDataPacketIn(byte[] dataPacket);
        void FireDataPacketOut(byte[] dataPacket);
        void FireConnected(int statusCode, string description);
        void FireDisconnected(int statusCode, string description);
        void FireStatus(string message);
    }

    /// <summary>
    /// Error and both packet directions, with no connection or status callbacks. sVA, sVD, sVI,
    /// sVM, sVN, sVT, sVV, sVX, sVe, sVs and sVy repeat this three-member shape.
    /// </summary>
    internal interface sJz : TT
    {
        void FireError(int errorCode, string description);
        void FireDataPacketIn(byte[] dataPacket);
        void FireDataPacketOut(byte[] dataPacket);
    }

    /// <summary>
    /// Six-member shape; sMl, sMr and sMz below declare the same members in the same order.
    /// </summary>
    internal interface sMH : TT
    {
        void FireError(int errorCode, string description);
        void FireConnected(int statusCode, string description);
        void FireDisconnected(int statusCode, string description);
        void FireStatus(string message);
        void FireDataPacketIn(byte[] dataPacket);
        void FireDataPacketOut(byte[] dataPacket);
    }

    internal interface sMl : TT
    {
        void FireError(int errorCode, string description);
        void FireConnected(int statusCode, string description);
        void FireDisconnected(int statusCode, string description);
        void FireStatus(string message);
        void FireDataPacketIn(byte[] dataPacket);
        void FireDataPacketOut(byte[] dataPacket);
    }

    internal interface sMr : TT
    {
        void FireError(int errorCode, string description);
        void FireConnected(int statusCode, string description);
        void FireDisconnected(int statusCode, string description);
        void FireStatus(string message);
        void FireDataPacketIn(byte[] dataPacket);
        void FireDataPacketOut(byte[] dataPacket);
    }

    /// <summary>
    /// Standalone FireError-only contract with no TT base.
    /// </summary>
    internal interface sMw
    {
        void FireError(int errorCode, string description);
    }

    internal interface sMz : TT
    {
        void FireError(int errorCode, string description);
        void FireConnected(int statusCode, string description);
        void FireDisconnected(int statusCode, string description);
        void FireStatus(string message);
        void FireDataPacketIn(byte[] dataPacket);
        void FireDataPacketOut(byte[] dataPacket);
    }

    internal interface sVA : TT
    {
        void FireError(int errorCode, string description);
        void FireDataPacketIn(byte[] dataPacket);
        void FireDataPacketOut(byte[] dataPacket);
    }

    /// <summary>
    /// Connection and packet callbacks without FireStatus. sVG, sVo, seD and seX share this
    /// five-member shape.
    /// </summary>
    internal interface sVC : TT
    {
        void FireError(int errorCode, string description);
        void FireConnected(int statusCode, string description);
        void FireDisconnected(int statusCode, string description);
        void FireDataPacketIn(byte[] dataPacket);
        void FireDataPacketOut(byte[] dataPacket);
    }

    internal interface sVD : TT
    {
        void FireError(int errorCode, string description);
        void FireDataPacketIn(byte[] dataPacket);
        void FireDataPacketOut(byte[] dataPacket);
    }

    internal interface sVG : TT
    {
        void FireError(int errorCode, string description);
        void FireConnected(int statusCode, string description);
        void FireDisconnected(int statusCode, string description);
        void FireDataPacketIn(byte[] dataPacket);
        void FireDataPacketOut(byte[] dataPacket);
    }

    /// <summary>
    /// Extends TT but adds only FireError; sVK, sVU, sVb, sVl, sVq, sVr, sVw, sVz and seA have the
    /// same shape.
    /// </summary>
    internal interface sVH : TT
    {
        void FireError(int errorCode, string description);
    }

    internal interface sVI : TT
    {
        void FireError(int errorCode, string description);
        void FireDataPacketIn(byte[] dataPacket);
        void FireDataPacketOut(byte[] dataPacket);
    }

    /// <summary>
    /// Standalone FireError-only contract, like sJJ.
    /// </summary>
    internal interface sVJ
    {
        void FireError(int errorCode, string description);
    }

    internal interface sVK : TT
    {
        void FireError(int errorCode, string description);
    }

    internal interface sVM : TT
    {
        void FireError(int errorCode, string description);
        void FireDataPacketIn(byte[] dataPacket);
        void FireDataPacketOut(byte[] dataPacket);
    }

    internal interface sVN : TT
    {
        void FireError(int errorCode, string description);
        void FireDataPacketIn(byte[] dataPacket);
        void FireDataPacketOut(byte[] dataPacket);
    }

    internal interface sVT : TT
    {
        void FireError(int errorCode, string description);
        void FireDataPacketIn(byte[] dataPacket);
        void FireDataPacketOut(byte[] dataPacket);
    }

    internal interface sVU : TT
    {
        void FireError(int errorCode, string description);
    }

    internal interface sVV : TT
    {
        void FireError(int errorCode, string description);
        void FireDataPacketIn(byte[] dataPacket);
        void FireDataPacketOut(byte[] dataPacket);
    }

    internal interface sVX : TT
    {
        void FireError(int errorCode, string description);
        void FireDataPacketIn(byte[] dataPacket);
        void FireDataPacketOut(byte[] dataPacket);
    }

    internal interface sVb : TT
    {
        void FireError(int errorCode, string description);
    }

    internal interface sVe : TT
    {
        void FireError(int errorCode, string description);
        void FireDataPacketIn(byte[] dataPacket);
        void FireDataPacketOut(byte[] dataPacket);
    }

    /// <summary>
    /// The five-member shape of sVC plus FireResponse; seV declares the same six members in the
    /// same order.
    /// </summary>
    internal interface sVf : TT
    {
        void FireError(int errorCode, string description);
        void FireConnected(int statusCode, string description);
        void FireDisconnected(int statusCode, string description);
        void FireDataPacketIn(byte[] dataPacket);
        void FireDataPacketOut(byte[] dataPacket);
        /// <summary>
        /// Takes four separate strings by position. Because seV's FireResponse has the same
        /// signature, one public method can serve a class that implements both interfaces.
        /// </summary>
        void FireResponse(string field1, string field2, string field3, string field4);
    }

    internal interface sVl : TT
    {
        void FireError(int errorCode, string description);
    }

    internal interface sVo : TT
    {
        void FireError(int errorCode, string description);
        void FireConnected(int statusCode, string description);
        void FireDisconnected(int statusCode, string description);
        void FireDataPacketIn(byte[] dataPacket);
        void FireDataPacketOut(byte[] dataPacket);
    }

    /// <summary>
    /// Standalone FireError-only contract with no TT base.
    /// </summary>
    internal interface sVp
    {
        void FireError(int errorCode, string description);
    }

    internal interface sVq : TT
    {
        void FireError(int errorCode, string description);
    }

    internal interface sVr : TT
    {
        void FireError(int errorCode, string description);
    }

    internal interface sVs : TT
    {
        void FireError(int errorCode, string description);
        void FireDataPacketIn(byte[] dataPacket);
        void FireDataPacketOut(byte[] dataPacket);
    }

    internal interface sVw : TT
    {
        void FireError(int errorCode, string description);
    }

    internal interface sVy : TT
    {
        void FireError(int errorCode, string description);
        void FireDataPacketIn(byte[] dataPacket);
        void FireDataPacketOut(byte[] dataPacket);
    }

    internal interface sVz : TT
    {
        void FireError(int errorCode, string description);
    }

    internal interface seA : TT
    {
        void FireError(int errorCode, string description);
    }

    /// <summary>
    /// Five-member shape without FireStatus, identical to sVC.
    /// </summary>
    internal interface seD : TT
    {
        void FireError(int errorCode, string description);
        void FireConnected(int statusCode, string description);
        void FireDisconnected(int statusCode, string description);
        void FireDataPacketIn(byte[] dataPacket);
        void FireDataPacketOut(byte[] dataPacket);
    }

    /// <summary>
    /// The first of three consecutive standalone FireError-only interfaces; seM and seU follow with
    /// the same single member.
    /// </summary>
    internal interface seJ
    {
        void FireError(int errorCode, string description);
    }

    internal interface seM
    {
        void FireError(int errorCode, string description);
    }

    internal interface seU
    {
        void FireError(int errorCode, string description);
    }

    /// <summary>
    /// Same six members as sVf: the connection and packet callbacks plus the four-string
    /// FireResponse.
    /// </summary>
    internal interface seV : TT
    {
        void FireError(int errorCode, string description);
        void FireConnected(int statusCode, string description);
        void FireDisconnected(int statusCode, string description);
        void FireDataPacketIn(byte[] dataPacket);
        void FireDataPacketOut(byte[] dataPacket);
        void FireResponse(string field1, string field2, string field3, string field4);
    }

    /// <summary>
    /// The last interface declared: the five-member shape without FireStatus, identical to seD.
    /// </summary>
    internal interface seX : TT
    {
        void FireError(int errorCode, string description);
        void FireConnected(int statusCode, string description);
        void FireDisconnected(int statusCode, string description);
        void FireDataPacketIn(byte[] dataPacket);
        void FireDataPacketOut(byte[] dataPacket);
    }
}
