/*
 * Sends one TcxData batch to the service with username credentials set first, passes the
 * application's product version, and returns the service's boolean reply.
 */
using System.ServiceModel;
public sealed class TcxFeedUploader
{
    public static bool Upload(TcxCreatorService.TcxData data)
    {

        bool ret = false;
        TcxCreatorServiceClient client = null;
        try
        {
            client = new TcxCreatorServiceClient();
            client.ClientCredentials.UserName.UserName = "SERVICE_USERNAME_PLACEHOLDER";
            client.ClientCredentials.UserName.Password = "SERVICE_PASSWORD_PLACEHOLDER";

            ret = client.FeedDatabase(data, new System.Version(System.Windows.Forms.Application.ProductVersion));

            client.Close();

            return ret;
        }
        catch (System.Exception)
        {
            try
            {
                // If the constructor failed, client is still null, and the exception this call
                // then throws is swallowed by the inner catch.
                client.Abort();
            }
            catch (System.Exception) { }

            // ret stays false unless FeedDatabase had already answered true before the failure.
            return ret;
        }
    }
}
