/*
 * Base for components. SafeLength returns 0 for null instead of throwing. CompareIgnoreCase
 * lowercases both strings with the invariant culture before NH.t. A shared sef instance is also
 * provided.
 */
using System;
using System.Net.Sockets;
using nsoftware.Sys.Internal.Public;

namespace quadeNex {
	internal class ComponentBase {
		 public int SafeLength(string value) 
 {
  try 
  {
   return value.Length;
  }
  catch (Exception) 
  {    return 0;
  }
 }
 

		 public virtual int CompareIgnoreCase(string first, string second) {
  return NH.t(first.ToLower(System.Globalization.CultureInfo.InvariantCulture), second.ToLower(System.Globalization.CultureInfo.InvariantCulture));
 }
 

		public sef Utils = new sef();
 	}
}
