// Stand-in for the Healthcare Identifiers service client (Netha.HI.Adapter), which is not served by
// any registry: one organisation found in the HI directory.
namespace Netha.HI.Adapter
{
    public class HPIOSearchResult
    {
        public string HPIONumber { get; set; }

        public string OrganisationName { get; set; }

        public string OrganisationDetail { get; set; }

        public string Address { get; set; }

        /// <summary>
        /// True when the values the caller entered already equal the directory's.
        /// </summary>
        public bool IsValidated { get; set; }
    }
}
