/*
 * One image file of a verse as parsed from the service; width and height may be absent, and
 * Thumbnail nests another file record.
 */
namespace BibleScreen.Core.Votd
{
    public class VotdFileDto
    {
        public string Layout { get; set; }
        public string Branding { get; set; }
        public string MediaType { get; set; }
        public long ByteCount { get; set; }
        public int? Width { get; set; }
        public int? Height { get; set; }
        public string Uri { get; set; }
        public VotdFileDto Thumbnail { get; set; }
    }
}
