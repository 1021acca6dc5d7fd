/*
 * Wraps a single Wbm instance, created when each container is constructed.
 */
namespace calvirix
{
	sealed class WbmContainer
	{
			/// <summary>
			/// Public and not readonly, so callers can replace it.
			/// </summary>
			public Wbm Value= new Wbm();
		public WbmContainer()
		{

	}

			 }		
}
