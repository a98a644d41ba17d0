using System.Collections.Generic;
using System.Text;
using Core.Localization;

namespace ElroRia.RiftWorlds.RiftWorldsClient.Localization.VOs
{
    /// <summary>
    /// A text put together from string ids, each with its own format arguments, and rendered in the
    /// current language when shown (ToString), so it follows a language change. Plain text added as an
    /// id is shown as it is.
    /// </summary>
    public class LocalizableText
    {
        private readonly List<Part> parts = new List<Part>();

        public LocalizableText()
        {
        }

        public LocalizableText(string id, params object[] args)
        {
            parts.Add(new Part(id, args));
        }

        public void Add(string id)
        {
            parts.Add(new Part(id, null));
        }

        public override string ToString()
        {
            StringBuilder text = new StringBuilder();
            foreach (Part part in parts)
            {
                text.Append(Localize.Text(part.Id, part.Args));
            }
            return text.ToString();
        }

        private sealed class Part
        {
            public readonly string Id;
            public readonly object[] Args;

            public Part(string id, object[] args)
            {
                Id = id;
                Args = args;
            }
        }
    }
}
