/*
 * Holds one request's id, state, sender, date and items, and LoadItems fills Items by parsing a
 * JSON array string.
 */
using Mimenia.SDK.Items;

namespace Mimenia.SDK.SocialPlatforms
{
    public class RequestResult
    {
        public RequestResult()
        {

        }
        public string Id { get; set; }
        public RequestState State { get; set; }
        public string Sender { get; set; }
        public long Date { get; set; }
        public Item[] Items { get; set; }
        
        public void LoadItems(string pData)
        {
            var itemsJS = JsonArray.FromJson(pData);
            Items = new Item[itemsJS.Count];
            int i = 0;
            foreach (JsonObject itemJS in itemsJS)
            {
                // Each array element becomes an Item built from its "i" value, or -1 when absent,
                // and its "c" value, or 0 when absent.
                Items[i] = new Item(itemJS.Get<int>("i", -1), itemJS.Get<int>("c", 0));
                i++;
            }
        }
    }
}
