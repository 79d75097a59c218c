namespace Zenbeto.Core.Models.Poco;

/// <summary>
/// A POCO class for the application configuration
/// </summary>
public class AADB2C
{
    /// <summary>
    /// Gets or sets the B2C0 value
    /// </summary>
    public string B2C0 { get; set; }
}

/// <summary>
/// A POCO class for the application configuration
/// </summary>
public class Assets
{
    /// <summary>
    /// Gets or sets the ems asset content
    /// </summary>
    public string Ems { get; set; }

    /// <summary>
    /// Gets or sets the not asset content
    /// </summary>
    public string Not { get; set; }

    /// <summary>
    /// Gets or sets the tmr asset content
    /// </summary>
    public string Tmr { get; set; }

    /// <summary>
    /// Gets or sets the ups asset content
    /// </summary>
    public string Ups { get; set; }

    /// <summary>
    /// Gets or sets the wup asset content
    /// </summary>
    public string Wup { get; set; }
}

/// <summary>
/// A POCO class for the application configuration
/// </summary>
public class ConnectionStrings
{
    /// <summary>
    /// Gets or sets the dkron connection string
    /// </summary>
    public string Dkron { get; set; }

    /// <summary>
    /// Gets or sets the privatebroker connection string
    /// </summary>
    public string Broker { get; set; }

    /// <summary>
    /// Filled by Bind from the key ConnectionStrings:BROKERAPIURI. Binder key matching ignores
    /// case, and the property stays null when the key is missing.
    /// </summary>
    public string BROKERAPIURI { get; set; }

    /// <summary>
    /// Gets or sets the wso2 connection string
    /// </summary>
    public string WSO2BaseUrl { get; set; }

    /// <summary>
    /// Gets or sets the iothub connection string
    /// </summary>
    public string IotHub { get; set; }

    /// <summary>
    /// Gets or sets the eventhub connection string
    /// </summary>
    public string EventHub { get; set; }

    /// <summary>
    /// Gets or sets the storageaccount connection string
    /// </summary>
    public string STORAGEACCOUNT { get; set; }

    /// <summary>
    /// Gets or sets the elasticsearch connection string
    /// </summary>
    public string Elasticsearch { get; set; }

    /// <summary>
    /// Gets or sets the signalr connection string
    /// </summary>
    public string WEBPUBSUB { get; set; }

    /// <summary>
    /// Gets or sets the notificationhub connection string
    /// </summary>
    public string NOTIFICATIONHUB { get; set; }

    /// <summary>
    /// Gets or sets the redis connection string
    /// </summary>
    public string Redis { get; set; }

    /// <summary>
    /// Gets or sets the database connection string
    /// </summary>
    public string Database { get; set; }

    /// <summary>
    /// Gets or sets the logicappemail connection string
    /// </summary>
    public string LogicAppEmail { get; set; }

    /// <summary>
    /// Gets or sets the applicationinsights connection string
    /// </summary>
    public string ApplicationInsights { get; set; }

    /// <summary>
    /// Gets or sets the keyvault connection string
    /// </summary>
    public string KeyVault { get; set; }
}

/// <summary>
/// A POCO class for the application configuration
/// </summary>
public class Swagger
{
    /// <summary>
    /// Gets or sets the username
    /// </summary>
    public string Username { get; set; }

    /// <summary>
    /// Gets or sets the password
    /// </summary>
    public string Password { get; set; }
}

/// <summary>
/// A POCO class for the application configuration
/// </summary>
public class ApplicationConfiguration
{
    /// <summary>
    /// Gets or sets the b2c
    /// </summary>
    public AADB2C AADB2C { get; set; }

    /// <summary>
    /// Gets or sets the connectionstrings
    /// </summary>
    public ConnectionStrings ConnectionStrings { get; set; }

    /// <summary>
    /// Gets or sets the notificationhubname
    /// </summary>
    public string NotificationHubName { get; set; }

    /// <summary>
    /// Gets or sets the managedidentityclientid
    /// </summary>
    public string ManagedIdentityClientId { get; set; }

    /// <summary>
    /// Gets or sets the faultrecipients
    /// </summary>
    public string FaultRecipients { get; set; }

    /// <summary>
    /// Gets or sets the debugging
    /// </summary>
    public string Debugging { get; set; }

    /// <summary>
    /// Gets or sets the environment
    /// </summary>
    public string Environment { get; set; }

    /// <summary>
    /// Gets or sets the assets available
    /// </summary>
    public Assets Assets { get; set; }

    /// <summary>
    /// Gets or sets the swagger credentials
    /// </summary>
    public Swagger Swagger { get; set; }
}
