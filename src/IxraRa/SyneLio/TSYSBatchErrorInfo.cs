using System;
using System.ComponentModel;

namespace IxraRa.SyneLio
{

/// <summary>
/// The error the host reported for a rejected batch.
/// </summary>
[TypeConverter(typeof(System.ComponentModel.ExpandableObjectConverter))]
public class TSYSBatchErrorInfo
{
	private calvirix.Wna obj;

	/// <summary>
	/// Shares the given object rather than copying it.
	/// </summary>
	internal TSYSBatchErrorInfo(calvirix.Wna obj)
	{
		this.obj = obj;
	}

	internal calvirix.Wna Unwrap()
	{
		return obj;
	}

	/// <summary>
	/// The host's error text.
	/// </summary>
	public string ErrorText
	{
		get { return obj.n(); }
	}

	/// <summary>
	/// The number of the field in error.
	/// </summary>
	public int FieldNumber
	{
		get { return obj.o(); }
	}

	/// <summary>
	/// The type of the error.
	/// </summary>
	public string ErrorType
	{
		get { return obj.E(); }
	}

	/// <summary>
	/// The data type of the record in error.
	/// </summary>
	public string DataType
	{
		get { return obj.A(); }
	}

	/// <summary>
	/// The number of the record in error.
	/// </summary>
	public int RecordNumber
	{
		get { return obj.d(); }
	}

	/// <summary>
	/// The index in DetailRecords of the detail record in error, or -1.
	/// </summary>
	public int DetailIndex
	{
		get { return obj.h(); }
	}
}
}
