/*
 * Base address of the cloud service and the relative paths of its login, dashboard, project-list
 * and config-download endpoints.
 */
namespace ProjectManager
{
    public static class CloudDefs
    {
        public const string CLOUD_URL = "https://data.example/";
        public const string LOGIN_URL = "portal/login.php";
        public const string DASHBOARD_URL = "portal/dashboard.php";
        public const string GET_PROJECTS_URL = "cloudelrivex/api/get_servers_projects.php";
        public const string DOWNLOAD_PROJECT_URL = "cloudelrivex/api/download_project_cfg.php";
    }
}
