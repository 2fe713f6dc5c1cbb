// Stands in for Unity 4's WWW: there is no internet here, so every request ends one frame later with an error and no data.
namespace UnityEngine
{
    public class WWW
    {
        private readonly string url;
        private readonly int startedAt;

        public WWW(string url)
        {
            this.url = url;
            startedAt = Time.frameCount;
        }

        // Done from the next frame on.
        public bool isDone { get { return Time.frameCount > startedAt; } }

        public string error { get { return isDone ? "Could not resolve host: no network (" + url + ")" : null; } }

        public string text { get { return ""; } }

        // Nothing was downloaded.
        public Texture2D texture { get { return null; } }

        // No request runs, so there is nothing to end.
        public void Dispose() { }
    }
}
