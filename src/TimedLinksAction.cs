/// <summary>
/// Groups the link strings by the text before their first '/', orders the groups with
/// LinkFolderComparer, and flattens them back into one list, keeping input order within each group.
/// The list, size and base URL go into ScreenLaunchEventArgs, and the handler receives timestr as
/// sender. If no handler is given, nothing is built.
/// </summary>
internal class TimedLinksAction : Action
{
    internal TimedLinksAction(string timestr, string base_url, System.Collections.ArrayList lst, int size, System.EventHandler evnt)
    {
        if (evnt != null)
        {
            System.Collections.Generic.SortedDictionary<LinkFolder, System.Collections.Generic.List<string>> groups = new System.Collections.Generic.SortedDictionary<LinkFolder, System.Collections.Generic.List<string>>((System.Collections.Generic.IComparer<LinkFolder>)new LinkFolderComparer());
            ScreenLaunchEventArgs args = new ScreenLaunchEventArgs();
            for (int index = 0; index < lst.Count; index++)
            {
                string link = (string)lst[index];
                // A link without '/' uses the whole string as its folder key.
                string[] parts = link.Split(new char[] { '/' });
                LinkFolder key = new LinkFolder(parts[0]);
                if (!groups.ContainsKey(key))
                {
                    groups.Add(key, new System.Collections.Generic.List<string>());
                }

                groups[key].Add((string)lst[index]);
            }

            System.Collections.ArrayList links = new System.Collections.ArrayList();
            // For input b/1, a/2, b/3, a comparer that puts a before b yields a/2, b/1, b/3.
            foreach (System.Collections.Generic.KeyValuePair<LinkFolder, System.Collections.Generic.List<string>> pair in groups)
            {
                links.AddRange(pair.Value.ToArray());
            }

            args.m_links = links;
            args.m_Size = size;
            args.m_BaseUrl = base_url;
            evnt.Invoke(timestr, args);
        }
    }
}
