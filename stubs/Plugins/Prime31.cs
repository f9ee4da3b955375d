// Stand-in for Prime31 shared types: not the real plugin.
namespace Prime31
{
	public class P31Error
	{
		public string message;

		public P31Error(string message)
		{
			this.message = message;
		}

		public override string ToString()
		{
			return message;
		}
	}

	public enum HTTPVerb { GET, POST }
}
