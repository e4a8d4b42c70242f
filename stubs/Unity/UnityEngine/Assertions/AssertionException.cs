// Stand-in for UnityEngine.Assertions.AssertionException (the engine is not here).
namespace UnityEngine.Assertions
{
    public class AssertionException : UnityException
    {
        private readonly string userMessage;

        public AssertionException(string message, string userMessage) : base(message)
        {
            this.userMessage = userMessage;
        }
    }
}
