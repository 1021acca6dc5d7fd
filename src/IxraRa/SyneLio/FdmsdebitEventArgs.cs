using System;

namespace IxraRa.SyneLio
{
  /// <summary>
  /// This is the event arguments class for the Connected event of Fdmsdebit.
  /// </summary>
  
  public class FdmsdebitConnectedEventArgs : System.EventArgs
   {
	  /// <summary>
		/// The charset that was passed down in BufferedInput().
		/// </summary>
      public byte[] Buffer = null;
      
      /// <summary>
		/// Gets or sets the describtion for the last connection attempt.
		/// </summary>
      public string Description 
		  { 
			  get {return _Description;}
			  set {_Description = value;}
		  }
      internal string _Description;
      /// <summary>
		/// Gets or sets the operation code for the last trasmission attempt. The meaning of
		/// this code is specific to the protocol being used.
		/// </summary>
      public int StatusCode 
		  { 
			  get {return _StatusCode;}
			  set {_StatusCode = value;}
		  }
      internal int _StatusCode;

		/// <summary>
		/// The charset that was passed down in BufferedInput().
		/// </summary>
      public string Charset = null;
	}

    public class FdmsdebitConnectedEventArgsWriteable : FdmsdebitConnectedEventArgs
	{
		public new string Description 
		  { 
			  get {return _Description;}
			  set {_Description = value;}
		  }

		public new int StatusCode 
		  { 
			  get {return _StatusCode;}
			  set {_StatusCode = value;}
		  }
	}

  /// <summary>
  /// This is the event arguments class for the DataPacketIn event of Fdmsdebit.
  /// </summary>
  
  public class FdmsdebitDataPacketInEventArgs : System.EventArgs
   {
	  /// <summary>
		/// The charset that was passed down in BufferedInput().
		/// </summary>
      public byte[] Buffer = null;
      
      /// <summary>
		/// Gets the contents of the data packet sent from the transaction server.
		/// </summary>
      public byte[] DataPacket 
		  { 
			  get {return _DataPacketB;}
		  }
      internal byte[] _DataPacketB;
      internal FdmsdebitDataPacketInEventArgs Reset()
      {
        _DataPacketB = null;
        return this;
      }

		/// <summary>
		/// The charset that was passed down in BufferedInput().
		/// </summary>
      public string Charset = null;
	}

    public class FdmsdebitDataPacketInEventArgsWriteable : FdmsdebitDataPacketInEventArgs
	{
		public new byte[] DataPacket 
		  { 
			  get {return _DataPacketB;}
			  set {_DataPacketB = value;}
		  }

	}

  /// <summary>
  /// This is the event arguments class for the DataPacketOut event of Fdmsdebit.
  /// </summary>
  
  public class FdmsdebitDataPacketOutEventArgs : System.EventArgs
   {
	  /// <summary>
		/// The charset that was passed down in BufferedInput().
		/// </summary>
      public byte[] Buffer = null;
      
      /// <summary>
		/// Gets the contents of the data packet sent to the transaction server.
		/// </summary>
      public byte[] DataPacket 
		  { 
			  get {return _DataPacketB;}
		  }
      internal byte[] _DataPacketB;
      internal FdmsdebitDataPacketOutEventArgs Reset()
      {
        _DataPacketB = null;
        return this;
      }

		/// <summary>
		/// The charset that was passed down in BufferedInput().
		/// </summary>
      public string Charset = null;
	}

    public class FdmsdebitDataPacketOutEventArgsWriteable : FdmsdebitDataPacketOutEventArgs
	{
		public new byte[] DataPacket 
		  { 
			  get {return _DataPacketB;}
			  set {_DataPacketB = value;}
		  }

	}

  /// <summary>
  /// This is the event arguments class for the Disconnected event of Fdmsdebit.
  /// </summary>
  
  public class FdmsdebitDisconnectedEventArgs : System.EventArgs
   {
	  /// <summary>
		/// The charset that was passed down in BufferedInput().
		/// </summary>
      public byte[] Buffer = null;
      
      /// <summary>
		/// Gets or sets the closed section of the disconnect description.
		/// </summary>
      public string Description 
		  { 
			  get {return _Description;}
			  set {_Description = value;}
		  }
      internal string _Description;
      /// <summary>
		/// Gets or sets the closed section of the disconnect status code.
		/// </summary>
      public int StatusCode 
		  { 
			  get {return _StatusCode;}
			  set {_StatusCode = value;}
		  }
      internal int _StatusCode;

		/// <summary>
		/// The charset that was passed down in BufferedInput().
		/// </summary>
      public string Charset = null;
	}

    public class FdmsdebitDisconnectedEventArgsWriteable : FdmsdebitDisconnectedEventArgs
	{
		public new string Description 
		  { 
			  get {return _Description;}
			  set {_Description = value;}
		  }

		public new int StatusCode 
		  { 
			  get {return _StatusCode;}
			  set {_StatusCode = value;}
		  }
	}

  /// <summary>
  /// This is the event arguments class for the Error event of Fdmsdebit.
  /// </summary>
  
  public class FdmsdebitErrorEventArgs : System.EventArgs
   {
	  /// <summary>
		/// The charset that was passed down in BufferedInput().
		/// </summary>
      public byte[] Buffer = null;
      
      /// <summary>
		/// Gets or sets the description for the last operation error.
		/// </summary>
      public string Description 
		  { 
			  get {return _Description;}
			  set {_Description = value;}
		  }
      internal string _Description;
      /// <summary>
		/// Gets or sets the operation code for the last trasmission attempt. The meaning of
		/// this code is specific to the protocol being used.
		/// </summary>
      public int ErrorCode 
		  { 
			  get {return _ErrorCode;}
			  set {_ErrorCode = value;}
		  }
      internal int _ErrorCode;

		/// <summary>
		/// The charset that was passed down in BufferedInput().
		/// </summary>
      public string Charset = null;
	}

    public class FdmsdebitErrorEventArgsWriteable : FdmsdebitErrorEventArgs
	{
		public new string Description 
		  { 
			  get {return _Description;}
			  set {_Description = value;}
		  }

		public new int ErrorCode 
		  { 
			  get {return _ErrorCode;}
			  set {_ErrorCode = value;}
		  }
	}

  /// <summary>
  /// This is the event arguments class for the SSLServerAuthentication event of Fdmsdebit.
  /// </summary>
  
  public class FdmsdebitSSLServerAuthenticationEventArgs : System.EventArgs
   {
	  /// <summary>
		/// The charset that was passed down in BufferedInput().
		/// </summary>
      public byte[] Buffer = null;
      
      /// <summary>
		/// This field will contain "true" by default.
		/// </summary>
      public bool Accept 
		  { 
			  get {return _Accept;}
			  set {_Accept = value;}
		  }
      internal bool _Accept;
      /// <summary>
		/// Gets the entire server certificate contents as a byte array.
		/// </summary>
      public byte[] CertEncoded 
		  { 
			  get {return _CertEncodedB;}
		  }
      internal byte[] _CertEncodedB;
      internal FdmsdebitSSLServerAuthenticationEventArgs Reset()
      {
        _CertEncodedB = null;
        return this;
      }

      /// <summary>
		/// Gets the issuer of the certificate.
		/// </summary>
      public string CertIssuer 
		  { 
			  get {return _CertIssuer;}
		  }
      internal string _CertIssuer;
      /// <summary>
		/// Gets the subject of the certificate.
		/// </summary>
      public string CertSubject 
		  { 
			  get {return _CertSubject;}
		  }
      internal string _CertSubject;
      /// <summary>
		/// Gets the status of the certificate validation.
		/// </summary>
      public string Status 
		  { 
			  get {return _Status;}
		  }
      internal string _Status;

		/// <summary>
		/// The charset that was passed down in BufferedInput().
		/// </summary>
      public string Charset = null;
	}

    public class FdmsdebitSSLServerAuthenticationEventArgsWriteable : FdmsdebitSSLServerAuthenticationEventArgs
	{
		public new bool Accept 
		  { 
			  get {return _Accept;}
			  set {_Accept = value;}
		  }

		public new byte[] CertEncoded 
		  { 
			  get {return _CertEncodedB;}
			  set {_CertEncodedB = value;}
		  }

		public new string CertIssuer 
		  { 
			  get {return _CertIssuer;}
			  set {_CertIssuer = value;}
		  }

		public new string CertSubject 
		  { 
			  get {return _CertSubject;}
			  set {_CertSubject = value;}
		  }

		public new string Status 
		  { 
			  get {return _Status;}
			  set {_Status = value;}
		  }

	}

  /// <summary>
  /// This is the event arguments class for the SSLStatus event of Fdmsdebit.
  /// </summary>
  
  public class FdmsdebitSSLStatusEventArgs : System.EventArgs
   {
	  /// <summary>
		/// The charset that was passed down in BufferedInput().
		/// </summary>
      public byte[] Buffer = null;
      
      /// <summary>
		/// Contains the SSL/TLS progress message.
		/// </summary>
      public string Message
		  { 
			  get {return _Message;}
			  set {_Message = value;}
		  }
      internal string _Message;

		/// <summary>
		/// The charset that was passed down in BufferedInput().
		/// </summary>
      public string Charset = null;
	}

    public class FdmsdebitSSLStatusEventArgsWriteable : FdmsdebitSSLStatusEventArgs
	{
		public new string Message
		  { 
			  get {return _Message;}
			  set {_Message = value;}
		  }

	}

  /// <summary>
  /// This is the event arguments class for the Status event of Fdmsdebit.
  /// </summary>
  
  public class FdmsdebitStatusEventArgs : System.EventArgs
   {
	  /// <summary>
		/// The charset that was passed down in BufferedInput().
		/// </summary>
      public byte[] Buffer = null;
      
      /// <summary>
		/// Contains a human-readable status message.
		/// </summary>
      public string Message
		  { 
			  get {return _Message;}
			  set {_Message = value;}
		  }
      internal string _Message;

		/// <summary>
		/// The charset that was passed down in BufferedInput().
		/// </summary>
      public string Charset = null;
	}

    public class FdmsdebitStatusEventArgsWriteable : FdmsdebitStatusEventArgs
	{
		public new string Message
		  { 
			  get {return _Message;}
			  set {_Message = value;}
		  }

	}
}
