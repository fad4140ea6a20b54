/*
 * Collects every child of a OneDrive folder through the Graph client s_client, following each
 * page's NextPageRequest until it is null after the last page.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using Microsoft.Graph;

namespace REALShufflePlayer.Shared.Services
{
    public static partial class OneDriveService
    {
        /// <summary>
        /// All children of a folder, page after page.
        /// </summary>
        public static async Task<List<DriveItem>> GetChildren(DriveItem folder)
        {
            var children = new List<DriveItem>();
            // Uses the drive named in the folder's ParentReference, or DefaultDriveId when there
            // is none.
            var request = s_client.Drives[folder.ParentReference?.DriveId ?? DefaultDriveId].Items[folder.Id].Children.Request();
            while (request != null)
            {
                var page = await request.GetAsync().ConfigureAwait(false);
                children.AddRange(page);
                request = page.NextPageRequest;
            }

            return children;
        }
    }
}
