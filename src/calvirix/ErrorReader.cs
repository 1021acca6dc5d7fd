using System;

namespace calvirix
{
  /// <summary>
  /// Provides an object model to the errors.
  /// </summary>
  internal sealed class ErrorReader
  {
    /// <summary>
    /// The list of keywords (error identifiers) fetched from the internal data.
    /// </summary>
    private StringList _keywords = new StringList();
    /// <summary>
    /// The list of error codes fetched from the internal data.
    /// </summary>
    private StringList _codes    = new StringList();
    /// <summary>
    /// The list of descriptions fetched from the internal data.
    /// </summary>
    private StringList _descriptions = new StringList();
    /// <summary>
    /// This is the working data store used to utilize the data retrieved from the internal data.
    /// </summary>
    private BitPad _workingData = new BitPad();

    /// <summary>
    /// Creates an error reader with empty error lists.
    /// </summary>
    public ErrorReader()
    {
      _keywords.e();
      _codes.e();
      _descriptions.e();
    }

    /// <summary>
    /// Examines the response package and returns a <code>String</code> of detailed error information if an error record was found.
    /// </summary>
    /// <param name="results">A response package from either AX or SMP servers.</param>
    /// <returns>A <code>String</code> of detailed error information if an error record was found, with the error code, description and error category applied.</returns>
    public string GetErrorStrings(StringList results)
    {
      return GetErrorStrings(results, false);
    }

    /// <summary>
    /// Examines the response package and returns a <code>String</code> of detailed error information if an error record was found.
    /// </summary>
    /// <param name="results">A response package from either AX or SMP servers.</param>
    /// <param name="whitelist">Indicates the fetching behavior of error information while examining the response package. <code>True for whitelist, false for blacklist.</code></param>
    /// <returns>A <code>String</code> of detailed error information if an error record was found, with the error code, description and error category applied.</returns>
    public string GetErrorStrings(StringList results, bool whitelist)
    {
      // The result is rebuilt on every call, so earlier output does not build up.
      _workingData.N();
      for (int i = 0; i < _keywords.j(); i++)
      {
        //if either (whitelist/blacklist filtering is set and an error string is found) or
        // (the parameter is not set),
        //perform a search for the error string
        bool error = true;

        //if results are not null, see if error code matches any found in results
        if (results != null)
        {
          BitPad keywordCheck = new BitPad();
          //iterate through results and search for matching codes
          for (int j = 0; j < results.j(); j++)
          {
            keywordCheck.k(results.o(j));
            // In whitelist mode an entry is kept if any result contains its keyword. In blacklist
            // mode it is dropped if any result contains it.
            if (whitelist)
            {
              //only interested in codes in the list
              if (keywordCheck.i(_keywords.o(i)))
              {
                error = true;
                break;
              } // End of Check

              error = false;
            }
            else
            {
              //return errors that aren't in the list
              if (keywordCheck.i(_keywords.o(i)))
              {
                error = false;
                break;
              }

              error = true;
            } // End of Check
          } // End of For
        } // End of Check

        if (error)
        { //found match
          _workingData.p(_keywords.o(i));
          _workingData.p(_codes.o(i));
          _workingData.p(_descriptions.o(i));
        }
      } // End of For

      return _workingData.o();
    } // End of Function

    /// <summary>
    /// Returns a <code>string</code> containing error category, keyword, error code and description. This always returns all of the error descriptions.
    /// </summary>
    /// <returns>The <c>string</c> containing all error descriptions.</returns>
    public override String ToString()
    {
      return this.GetErrorStrings((StringList)null);
    }

    /// <summary>
    /// Parses the risk engine internal data and examines the output package results.
    /// </summary>
    /// <param name="riskMessage">The output package results to examine.</param>
    /// <returns></returns>
    public int ParseInternalReferenceErrors(string riskMessage)
    {
      int idx = 0;
      BitPad sKeyword = new BitPad(), sResponse = new BitPad();
      DecodeB64String(riskMessage, sResponse);

      int cnt = 0;
      // Each entry is a keyword, a length and a description, read one after another until the
      // decoded data runs out.
      while (cnt < sResponse.J())
      {
        bool keyFound = false;
        BitPad key = new BitPad();
        key.m(sResponse.qt(cnt));

        // Need to handle keywords that take more than a single character, however, we have not
        // come across a risk engine keyword that is >1 character so this code is untested.
        if ((sResponse.qt(cnt) & 0x1F) == 0x1F)
        {
          keyFound = true;
        }
        else
        {
          keyFound = false;
        }

        cnt++;

        while (keyFound && cnt < sResponse.J())
        {
          key.m(sResponse.qt(cnt));
          /* Look for high order bit on to indicate more key info */
          if ((sResponse.qt(cnt) & 0x80) == 0x80)
          {
            keyFound = true;
          }
          else
          {
            keyFound = false;
          }
          cnt++;
        } // End of While

        sKeyword.N();
        GetRawKeyword(key.e(), key.J(), sKeyword);
        sKeyword.g();
        this._keywords.J(sKeyword.o());

        key.N();

        // When the high bit is clear, the low 7 bits are the description length. When it is set,
        // the low 7 bits give how many following bytes hold the length.
        int len = sResponse.qt(cnt) & 0x7F;

        if ((sResponse.qt(cnt) & 0x80) == 0x80)
        { /* len in next byte */
          cnt++;
          for (int idxt = 0; idxt < len; idxt++)
          {
            key.m(sResponse.qt(cnt));
            cnt++;
          }
          len = rm.bX(key.e());
        }
        else
        { /* len in current byte */
          cnt++;
        }

        key.N();
        key.s((byte)len);
        sKeyword.N();
        GetRawKeyword(key.e(), key.J(), sKeyword);
        sKeyword.g();
        this._codes.J(sKeyword.o());

        key.N();
        key.k(sResponse.qk(cnt), len);
        // The cursor moves past the description so the next entry starts right after it.
        cnt += len;

        sKeyword.N();
        GetRawKeyword(key.e(), key.J(), sKeyword);
        sKeyword.g();
        this._descriptions.J(sKeyword.o());

      } // End of While

      // idx is never changed, so this always returns 0.
      return idx;
    } // End of Function

    /// <summary>
    /// Retrives the error description based on the error code. This takes effect only after the <code>ParseInternalReferenceErrors()</code> function is invoked.
    /// </summary>
    /// <param name="errCode">The error code to retrieve the description from.</param>
    /// <returns>The error description base on the error code.</returns>
    public string GetErrorDescription(string errCode)
    {
      int indexOf = this._keywords.q(errCode);

      // A code that was not parsed returns an empty string instead of throwing.
      if (indexOf < 0)
        return "";
      return this._descriptions.o(indexOf);
    }

    /// <summary>
    /// Encodes the raw bytes and appends the result to the output.
    /// </summary>
    /// <param name="rawData">The bytes to convert from.</param>
    /// <param name="size">The number of bytes.</param>
    /// <param name="output">The data store the converted text is appended to.</param>
    private static void GetRawKeyword(byte[] rawData, int size, BitPad output)
    {
      String tc = rm.bc(rm.I(8, rawData));
      output.p(tc);
    }

    /// <summary>
    /// Decodes the Base64 format string into the given data store.
    /// </summary>
    /// <param name="code">The Base64 format string to decode.</param>
    /// <param name="response">The data store that receives the decoded data.</param>
    private static void DecodeB64String(String code, BitPad response)
    {
      response.q(rm.b(8, rm.bv(code)));
    }

  } // End of Class
} // End of Namespace
