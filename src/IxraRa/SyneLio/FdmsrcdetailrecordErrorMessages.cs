/*
 * Lazily creates and caches one ResourceManager for the Fdmsrcdebit.Errors resources embedded in
 * this assembly.
 */
using System.ComponentModel;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Reflection;
using System.Resources;

namespace IxraRa.SyneLio {
	[DebuggerStepThrough]
	static class FdmsrcdetailrecordErrorMessages
	{
		
		static ResourceManager resourceManager;
		
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		internal static ResourceManager ResourceManager {
			get {
				if (object.ReferenceEquals(resourceManager, null)) {
					// Constructing the manager loads nothing yet; resources are read when strings
					// are first requested.
					ResourceManager temp = new ResourceManager("IxraRa.SyneLio.Fdmsrcdebit.Errors", typeof(FdmsrcdetailrecordErrorMessages).Assembly);
					resourceManager = temp;
				}
				return resourceManager;
			}
		}
	}
}
