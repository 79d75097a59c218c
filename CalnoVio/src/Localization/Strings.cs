/*
 * Provides every user-visible text of the client in six languages from one static lookup table,
 * keyed by a case-insensitive string and then by language. Get reads the current language from
 * LanguageManager on each call, returns that translation, falls back to English, and finally
 * returns the key itself, so a lookup never throws for a missing entry. Format runs Get and then
 * fills numbered placeholders with string.Format, returning the unfilled template if formatting
 * fails. The read-only properties are shortcuts that call Get on every access, so a cached result
 * will not follow a later language change. Templates with placeholders still need Format before
 * display.
 */
using System;
using System.Collections.Generic;

namespace CalnoVio.Localization
{
    /// <summary>
    /// Static class with no mutable state of its own; the table is built once when the type is
    /// first touched and only read after that. The active language is not stored here but fetched
    /// from LanguageManager.CurrentLanguage inside Get, so switching language takes effect on the
    /// next call without rebuilding anything.
    /// </summary>
    public static class Strings
    {
        /// <summary>
        /// Outer keys use StringComparer.OrdinalIgnoreCase, so "statusconnected" and
        /// "StatusConnected" hit the same entry, and two keys differing only in case cannot both be
        /// added. Inner dictionaries are keyed by the AppLanguage enum with its default comparer.
        /// Collection initializers call Add, so a repeated key, case-insensitively, or a repeated
        /// language inside one entry throws ArgumentException while the static field initializes,
        /// which surfaces as a TypeInitializationException on the first use of Strings. Templates
        /// containing {0}, {1} and so on are meant for Format, and any literal brace added to a
        /// template must be doubled, or Format will fall back to the raw text.
        /// </summary>
        private static readonly Dictionary<string, Dictionary<AppLanguage, string>> _dict =
            new Dictionary<string, Dictionary<AppLanguage, string>>(StringComparer.OrdinalIgnoreCase)
            {
                { "AppTitle", new Dictionary<AppLanguage, string>
                    {
                        { AppLanguage.English, "CalnoVio" },
                        { AppLanguage.Italian, "CalnoVio" },
                        { AppLanguage.German, "CalnoVio" },
                        { AppLanguage.French, "CalnoVio" },
                        { AppLanguage.Dutch, "CalnoVio" },
                        { AppLanguage.Russian, "CalnoVio" }
                    }
                },
                { "NotLoggedIn", new Dictionary<AppLanguage, string>
                    {
                        { AppLanguage.English, "👤 Not logged in" },
                        { AppLanguage.Italian, "👤 Non connesso" },
                        { AppLanguage.German, "👤 Nicht angemeldet" },
                        { AppLanguage.French, "👤 Non connecté" },
                        { AppLanguage.Dutch, "👤 Niet ingelogd" },
                        { AppLanguage.Russian, "👤 Не выполнен вход" }
                    }
                },
                { "LoggedInAs", new Dictionary<AppLanguage, string>
                    {
                        { AppLanguage.English, "👤 {0}" },
                        { AppLanguage.Italian, "👤 {0}" },
                        { AppLanguage.German, "👤 {0}" },
                        { AppLanguage.French, "👤 {0}" },
                        { AppLanguage.Dutch, "👤 {0}" },
                        { AppLanguage.Russian, "👤 {0}" }
                    }
                },
                { "LogOut", new Dictionary<AppLanguage, string>
                    {
                        { AppLanguage.English, "[Log out]" },
                        { AppLanguage.Italian, "[Disconnetti]" },
                        { AppLanguage.German, "[Abmelden]" },
                        { AppLanguage.French, "[Se déconnecter]" },
                        { AppLanguage.Dutch, "[Uitloggen]" },
                        { AppLanguage.Russian, "[Выйти]" }
                    }
                },
                { "LoginPrompt", new Dictionary<AppLanguage, string>
                    {
                        { AppLanguage.English, "Log in with your Elrivex Cloud account to view your authorized servers." },
                        { AppLanguage.Italian, "Accedi con il tuo account Elrivex Cloud per visualizzare i server autorizzati." },
                        { AppLanguage.German, "Melden Sie sich mit Ihrem Elrivex Cloud-Konto an, um autorisierte Server anzuzeigen." },
                        { AppLanguage.French, "Connectez-vous avec votre compte Elrivex Cloud pour afficher vos serveurs autorisés." },
                        { AppLanguage.Dutch, "Log in met uw Elrivex Cloud-account om uw geautoriseerde servers te bekijken." },
                        { AppLanguage.Russian, "Войдите в свою учетную запись Elrivex Cloud, чтобы увидеть авторизованные серверы." }
                    }
                },
                { "LogIn", new Dictionary<AppLanguage, string>
                    {
                        { AppLanguage.English, "Log In" },
                        { AppLanguage.Italian, "Accedi" },
                        { AppLanguage.German, "Anmelden" },
                        { AppLanguage.French, "Se connecter" },
                        { AppLanguage.Dutch, "Inloggen" },
                        { AppLanguage.Russian, "Войти" }
                    }
                },
                { "WaitingInBrowser", new Dictionary<AppLanguage, string>
                    {
                        { AppLanguage.English, "Waiting in browser..." },
                        { AppLanguage.Italian, "In attesa nel browser..." },
                        { AppLanguage.German, "Warten im Browser..." },
                        { AppLanguage.French, "En attente dans le navigateur..." },
                        { AppLanguage.Dutch, "Wachten in browser..." },
                        { AppLanguage.Russian, "Ожидание в браузере..." }
                    }
                },
                { "StatusDisconnected", new Dictionary<AppLanguage, string>
                    {
                        { AppLanguage.English, "DISCONNECTED" },
                        { AppLanguage.Italian, "DISCONNESSO" },
                        { AppLanguage.German, "GETRENNT" },
                        { AppLanguage.French, "DÉCONNECTÉ" },
                        { AppLanguage.Dutch, "VERBROKEN" },
                        { AppLanguage.Russian, "ОТКЛЮЧЕНО" }
                    }
                },
                { "StatusReadyToConnect", new Dictionary<AppLanguage, string>
                    {
                        { AppLanguage.English, "Ready to connect" },
                        { AppLanguage.Italian, "Pronto per la connessione" },
                        { AppLanguage.German, "Bereit zum Verbinden" },
                        { AppLanguage.French, "Prêt à se connecter" },
                        { AppLanguage.Dutch, "Klaar om te verbinden" },
                        { AppLanguage.Russian, "Готов к подключению" }
                    }
                },
                { "StatusConnecting", new Dictionary<AppLanguage, string>
                    {
                        { AppLanguage.English, "CONNECTING..." },
                        { AppLanguage.Italian, "CONNESSIONE IN CORSO..." },
                        { AppLanguage.German, "VERBINDUNG WIRD HERGESTELLT..." },
                        { AppLanguage.French, "CONNEXION EN COURS..." },
                        { AppLanguage.Dutch, "VERBINDEN..." },
                        { AppLanguage.Russian, "ПОДКЛЮЧЕНИЕ..." }
                    }
                },
                { "StatusEstablishingTunnel", new Dictionary<AppLanguage, string>
                    {
                        { AppLanguage.English, "Establishing secure tunnel..." },
                        { AppLanguage.Italian, "Creazione del tunnel sicuro in corso..." },
                        { AppLanguage.German, "Sicherer Tunnel wird aufgebaut..." },
                        { AppLanguage.French, "Établissement du tunnel sécurisé..." },
                        { AppLanguage.Dutch, "Beveiligde tunnel opzetten..." },
                        { AppLanguage.Russian, "Установка защищенного туннеля..." }
                    }
                },
                { "StatusConnected", new Dictionary<AppLanguage, string>
                    {
                        { AppLanguage.English, "CONNECTED" },
                        { AppLanguage.Italian, "CONNESSO" },
                        { AppLanguage.German, "VERBUNDEN" },
                        { AppLanguage.French, "CONNECTÉ" },
                        { AppLanguage.Dutch, "VERBONDEN" },
                        { AppLanguage.Russian, "ПОДКЛЮЧЕНО" }
                    }
                },
                { "StatusTunnelActive", new Dictionary<AppLanguage, string>
                    {
                        { AppLanguage.English, "Tunnel active and running" },
                        { AppLanguage.Italian, "Tunnel attivo e funzionante" },
                        { AppLanguage.German, "Tunnel aktiv und betriebsbereit" },
                        { AppLanguage.French, "Tunnel actif et opérationnel" },
                        { AppLanguage.Dutch, "Tunnel actief en werkend" },
                        { AppLanguage.Russian, "Туннель активен и работает" }
                    }
                },
                { "StatusDisconnecting", new Dictionary<AppLanguage, string>
                    {
                        { AppLanguage.English, "DISCONNECTING..." },
                        { AppLanguage.Italian, "DISCONNESSIONE IN CORSO..." },
                        { AppLanguage.German, "TRENNUNG LÄUFT..." },
                        { AppLanguage.French, "DÉCONNEXION EN COURS..." },
                        { AppLanguage.Dutch, "VERBREKEN..." },
                        { AppLanguage.Russian, "ОТКЛЮЧЕНИЕ..." }
                    }
                },
                { "StatusClosingConnection", new Dictionary<AppLanguage, string>
                    {
                        { AppLanguage.English, "Closing connection..." },
                        { AppLanguage.Italian, "Chiusura connessione in corso..." },
                        { AppLanguage.German, "Verbindung wird geschlossen..." },
                        { AppLanguage.French, "Fermeture de la connexion..." },
                        { AppLanguage.Dutch, "Verbinding sluiten..." },
                        { AppLanguage.Russian, "Закрытие соединения..." }
                    }
                },
                { "StatusError", new Dictionary<AppLanguage, string>
                    {
                        { AppLanguage.English, "ERROR" },
                        { AppLanguage.Italian, "ERRORE" },
                        { AppLanguage.German, "FEHLER" },
                        { AppLanguage.French, "ERREUR" },
                        { AppLanguage.Dutch, "FOUT" },
                        { AppLanguage.Russian, "ОШИБКА" }
                    }
                },
                { "StatusConnectionError", new Dictionary<AppLanguage, string>
                    {
                        { AppLanguage.English, "Connection error" },
                        { AppLanguage.Italian, "Errore di connessione" },
                        { AppLanguage.German, "Verbindungsfehler" },
                        { AppLanguage.French, "Erreur de connexion" },
                        { AppLanguage.Dutch, "Verbindingsfout" },
                        { AppLanguage.Russian, "Ошибка подключения" }
                    }
                },
                { "StatusRestricted", new Dictionary<AppLanguage, string>
                    {
                        { AppLanguage.English, "RESTRICTED" },
                        { AppLanguage.Italian, "LIMITATO" },
                        { AppLanguage.German, "EINGESCHRÄNKT" },
                        { AppLanguage.French, "RESTREINT" },
                        { AppLanguage.Dutch, "BEPERKT" },
                        { AppLanguage.Russian, "ОГРАНИЧЕНО" }
                    }
                },
                { "StatusServiceRestricted", new Dictionary<AppLanguage, string>
                    {
                        { AppLanguage.English, "Service blocked by firewall / restrictions" },
                        { AppLanguage.Italian, "Servizio bloccato da firewall / restrizioni" },
                        { AppLanguage.German, "Dienst durch Firewall / Einschränkungen blockiert" },
                        { AppLanguage.French, "Service bloqué par pare-feu / restrictions" },
                        { AppLanguage.Dutch, "Dienst geblokkeerd door firewall / beperkingen" },
                        { AppLanguage.Russian, "Сервис заблокирован брандмауэром / ограничениями" }
                    }
                },
                { "AuthorizedServers", new Dictionary<AppLanguage, string>
                    {
                        { AppLanguage.English, "AUTHORIZED ELRIVEX SERVERS:" },
                        { AppLanguage.Italian, "SERVER ELRIVEX AUTORIZZATI:" },
                        { AppLanguage.German, "AUTORISIERTE ELRIVEX-SERVER:" },
                        { AppLanguage.French, "SERVEURS ELRIVEX AUTORISÉS:" },
                        { AppLanguage.Dutch, "GEAUTORISEERDE ELRIVEX SERVERS:" },
                        { AppLanguage.Russian, "АВТОРИЗОВАННЫЕ СЕРВЕРЫ ELRIVEX:" }
                    }
                },
                { "Connect", new Dictionary<AppLanguage, string>
                    {
                        { AppLanguage.English, "Connect" },
                        { AppLanguage.Italian, "Connetti" },
                        { AppLanguage.German, "Verbinden" },
                        { AppLanguage.French, "Connecter" },
                        { AppLanguage.Dutch, "Verbinden" },
                        { AppLanguage.Russian, "Подключить" }
                    }
                },
                { "Disconnect", new Dictionary<AppLanguage, string>
                    {
                        { AppLanguage.English, "Disconnect" },
                        { AppLanguage.Italian, "Disconnetti" },
                        { AppLanguage.German, "Trennen" },
                        { AppLanguage.French, "Déconnecter" },
                        { AppLanguage.Dutch, "Verbreken" },
                        { AppLanguage.Russian, "Отключить" }
                    }
                },
                { "DirectConnect", new Dictionary<AppLanguage, string>
                    {
                        { AppLanguage.English, "Direct connect (skip cloud lease)" },
                        { AppLanguage.Italian, "Connessione diretta (salta lease cloud)" },
                        { AppLanguage.German, "Direktverbindung (Cloud-Lease überspringen)" },
                        { AppLanguage.French, "Connexion directe (ignorer le bail cloud)" },
                        { AppLanguage.Dutch, "Direct verbinden (cloud lease overslaan)" },
                        { AppLanguage.Russian, "Прямое подключение (пропустить cloud lease)" }
                    }
                },
                { "DirectConnectTooltip", new Dictionary<AppLanguage, string>
                    {
                        { AppLanguage.English, "Assume the edge server is already online and attached to the hub: skips cloud lease request." },
                        { AppLanguage.Italian, "Presume che l'edge server sia già online e collegato all'hub: salta la richiesta di lease cloud." },
                        { AppLanguage.German, "Nimmt an, dass der Edge-Server bereits online und mit dem Hub verbunden ist: überspringt die Cloud-Lease-Anfrage." },
                        { AppLanguage.French, "Suppose que le serveur edge est déjà en ligne et connecté au hub: ignore la demande de bail cloud." },
                        { AppLanguage.Dutch, "Gaat ervan uit dat de edge server al online is en gekoppeld aan de hub: slaat cloud lease verzoek over." },
                        { AppLanguage.Russian, "Предполагает, что граничный сервер уже в сети и подключен к хабу: пропускает запрос аренды cloud lease." }
                    }
                },
                { "ServerIp", new Dictionary<AppLanguage, string>
                    {
                        { AppLanguage.English, "SERVER IP:" },
                        { AppLanguage.Italian, "IP SERVER:" },
                        { AppLanguage.German, "SERVER-IP:" },
                        { AppLanguage.French, "IP SERVEUR:" },
                        { AppLanguage.Dutch, "SERVER IP:" },
                        { AppLanguage.Russian, "IP СЕРВЕРА:" }
                    }
                },
                { "ServerIpLan", new Dictionary<AppLanguage, string>
                    {
                        { AppLanguage.English, "Server IP (LAN):" },
                        { AppLanguage.Italian, "IP Server (LAN):" },
                        { AppLanguage.German, "Server-IP (LAN):" },
                        { AppLanguage.French, "IP Serveur (LAN):" },
                        { AppLanguage.Dutch, "Server IP (LAN):" },
                        { AppLanguage.Russian, "IP Сервера (LAN):" }
                    }
                },
                { "ClientIp", new Dictionary<AppLanguage, string>
                    {
                        { AppLanguage.English, "CLIENT IP:" },
                        { AppLanguage.Italian, "IP CLIENT:" },
                        { AppLanguage.German, "CLIENT-IP:" },
                        { AppLanguage.French, "IP CLIENT:" },
                        { AppLanguage.Dutch, "CLIENT IP:" },
                        { AppLanguage.Russian, "IP КЛИЕНТА:" }
                    }
                },
                { "LogsCaption", new Dictionary<AppLanguage, string>
                    {
                        { AppLanguage.English, "LOGS:" },
                        { AppLanguage.Italian, "LOG:" },
                        { AppLanguage.German, "PROTOKOLLE:" },
                        { AppLanguage.French, "JOURNAUX:" },
                        { AppLanguage.Dutch, "LOGBOEK:" },
                        { AppLanguage.Russian, "ЖУРНАЛ:" }
                    }
                },
                { "RefreshTooltip", new Dictionary<AppLanguage, string>
                    {
                        { AppLanguage.English, "Refresh servers list" },
                        { AppLanguage.Italian, "Aggiorna elenco server" },
                        { AppLanguage.German, "Serverliste aktualisieren" },
                        { AppLanguage.French, "Actualiser la liste des serveurs" },
                        { AppLanguage.Dutch, "Serverlijst vernieuwen" },
                        { AppLanguage.Russian, "Обновить список серверов" }
                    }
                },
                { "FavoriteTooltip", new Dictionary<AppLanguage, string>
                    {
                        { AppLanguage.English, "Manage favorite" },
                        { AppLanguage.Italian, "Gestisci preferito" },
                        { AppLanguage.German, "Favorit verwalten" },
                        { AppLanguage.French, "Gérer le favori" },
                        { AppLanguage.Dutch, "Favoriet beheren" },
                        { AppLanguage.Russian, "Управление избранным" }
                    }
                },
                { "CopyServerIpTooltip", new Dictionary<AppLanguage, string>
                    {
                        { AppLanguage.English, "Click to copy Server IP" },
                        { AppLanguage.Italian, "Clicca per copiare l'IP del Server" },
                        { AppLanguage.German, "Klicken, um die Server-IP zu kopieren" },
                        { AppLanguage.French, "Cliquer pour copier l'IP du serveur" },
                        { AppLanguage.Dutch, "Klik om Server IP te kopiëren" },
                        { AppLanguage.Russian, "Нажмите, чтобы скопировать IP сервера" }
                    }
                },
                { "CopyClientIpTooltip", new Dictionary<AppLanguage, string>
                    {
                        { AppLanguage.English, "Click to copy Client IP" },
                        { AppLanguage.Italian, "Clicca per copiare l'IP del Client" },
                        { AppLanguage.German, "Klicken, um die Client-IP zu kopieren" },
                        { AppLanguage.French, "Cliquer pour copier l'IP du client" },
                        { AppLanguage.Dutch, "Klik om Client IP te kopiëren" },
                        { AppLanguage.Russian, "Нажмите, чтобы скопировать IP клиента" }
                    }
                },
                { "CopiedToClipboard", new Dictionary<AppLanguage, string>
                    {
                        { AppLanguage.English, "Copied {0} to clipboard" },
                        { AppLanguage.Italian, "Copiato {0} negli appunti" },
                        { AppLanguage.German, "{0} in die Zwischenablage kopiert" },
                        { AppLanguage.French, "{0} copié dans le presse-papiers" },
                        { AppLanguage.Dutch, "{0} gekopieerd naar klembord" },
                        { AppLanguage.Russian, "{0} скопировано в буфер обмена" }
                    }
                },
                { "ClearLogs", new Dictionary<AppLanguage, string>
                    {
                        { AppLanguage.English, "Clear Logs" },
                        { AppLanguage.Italian, "Cancella log" },
                        { AppLanguage.German, "Protokolle löschen" },
                        { AppLanguage.French, "Effacer les journaux" },
                        { AppLanguage.Dutch, "Logboek wissen" },
                        { AppLanguage.Russian, "Очистить журнал" }
                    }
                },
                { "CopyLogs", new Dictionary<AppLanguage, string>
                    {
                        { AppLanguage.English, "Copy" },
                        { AppLanguage.Italian, "Copia" },
                        { AppLanguage.German, "Kopieren" },
                        { AppLanguage.French, "Copier" },
                        { AppLanguage.Dutch, "Kopiëren" },
                        { AppLanguage.Russian, "Копировать" }
                    }
                },
                { "SelectAllLogs", new Dictionary<AppLanguage, string>
                    {
                        { AppLanguage.English, "Select All" },
                        { AppLanguage.Italian, "Seleziona tutto" },
                        { AppLanguage.German, "Alles auswählen" },
                        { AppLanguage.French, "Tout sélectionner" },
                        { AppLanguage.Dutch, "Alles selecteren" },
                        { AppLanguage.Russian, "Выбрать все" }
                    }
                },
                { "ClearRecentHistory", new Dictionary<AppLanguage, string>
                    {
                        { AppLanguage.English, "Clear Recent History" },
                        { AppLanguage.Italian, "Cancella cronologia recenti" },
                        { AppLanguage.German, "Verlauf der letzten Server löschen" },
                        { AppLanguage.French, "Effacer l'historique récent" },
                        { AppLanguage.Dutch, "Recente geschiedenis wissen" },
                        { AppLanguage.Russian, "Очистить историю недавних" }
                    }
                },
                { "RemoveFromRecents", new Dictionary<AppLanguage, string>
                    {
                        { AppLanguage.English, "Remove from Recents" },
                        { AppLanguage.Italian, "Rimuovi dai recenti" },
                        { AppLanguage.German, "Aus Verlauf entfernen" },
                        { AppLanguage.French, "Supprimer des récents" },
                        { AppLanguage.Dutch, "Verwijderen uit recent" },
                        { AppLanguage.Russian, "Удалить из недавних" }
                    }
                },
                { "TrayDisconnected", new Dictionary<AppLanguage, string>
                    {
                        { AppLanguage.English, "CalnoVio - Disconnected" },
                        { AppLanguage.Italian, "CalnoVio - Disconnesso" },
                        { AppLanguage.German, "CalnoVio - Getrennt" },
                        { AppLanguage.French, "CalnoVio - Déconnecté" },
                        { AppLanguage.Dutch, "CalnoVio - Verbroken" },
                        { AppLanguage.Russian, "CalnoVio - Отключено" }
                    }
                },
                { "TrayConnecting", new Dictionary<AppLanguage, string>
                    {
                        { AppLanguage.English, "Connecting to {0}..." },
                        { AppLanguage.Italian, "Connessione a {0}..." },
                        { AppLanguage.German, "Verbindung mit {0} wird hergestellt..." },
                        { AppLanguage.French, "Connexion à {0}..." },
                        { AppLanguage.Dutch, "Verbinden met {0}..." },
                        { AppLanguage.Russian, "Подключение к {0}..." }
                    }
                },
                { "TrayConnected", new Dictionary<AppLanguage, string>
                    {
                        { AppLanguage.English, "Connected to {0}" },
                        { AppLanguage.Italian, "Connesso a {0}" },
                        { AppLanguage.German, "Verbunden mit {0}" },
                        { AppLanguage.French, "Connecté à {0}" },
                        { AppLanguage.Dutch, "Verbonden met {0}" },
                        { AppLanguage.Russian, "Подключено к {0}" }
                    }
                },
                { "TrayDisconnecting", new Dictionary<AppLanguage, string>
                    {
                        { AppLanguage.English, "Disconnecting..." },
                        { AppLanguage.Italian, "Disconnessione in corso..." },
                        { AppLanguage.German, "Trennung läuft..." },
                        { AppLanguage.French, "Déconnexion..." },
                        { AppLanguage.Dutch, "Verbreken..." },
                        { AppLanguage.Russian, "Отключение..." }
                    }
                },
                { "TrayNoServers", new Dictionary<AppLanguage, string>
                    {
                        { AppLanguage.English, "No servers available" },
                        { AppLanguage.Italian, "Nessun server disponibile" },
                        { AppLanguage.German, "Keine Server verfügbar" },
                        { AppLanguage.French, "Aucun serveur disponible" },
                        { AppLanguage.Dutch, "Geen servers beschikbaar" },
                        { AppLanguage.Russian, "Нет доступных серверов" }
                    }
                },
                { "TrayCloseOnTray", new Dictionary<AppLanguage, string>
                    {
                        { AppLanguage.English, "Close to system tray" },
                        { AppLanguage.Italian, "Riduci nella barra delle applicazioni" },
                        { AppLanguage.German, "In den Infobereich minimieren" },
                        { AppLanguage.French, "Réduire dans la zone de notification" },
                        { AppLanguage.Dutch, "Minimaliseren naar systeemvak" },
                        { AppLanguage.Russian, "Сворачивать в системный трей" }
                    }
                },
                { "TrayExit", new Dictionary<AppLanguage, string>
                    {
                        { AppLanguage.English, "Exit" },
                        { AppLanguage.Italian, "Esci" },
                        { AppLanguage.German, "Beenden" },
                        { AppLanguage.French, "Quitter" },
                        { AppLanguage.Dutch, "Afsluiten" },
                        { AppLanguage.Russian, "Выход" }
                    }
                },
                { "TrayBalloonText", new Dictionary<AppLanguage, string>
                    {
                        { AppLanguage.English, "The application continues running in the background in the system tray." },
                        { AppLanguage.Italian, "L'applicazione continua a funzionare in background nella barra delle applicazioni." },
                        { AppLanguage.German, "Die Anwendung läuft im Hintergrund im Infobereich weiter." },
                        { AppLanguage.French, "L'application continue de s'exécuter en arrière-plan dans la zone de notification." },
                        { AppLanguage.Dutch, "De applicatie blijft op de achtergrond draaien in het systeemvak." },
                        { AppLanguage.Russian, "Приложение продолжает работать в фоновом режиме в системном трее." }
                    }
                },
                { "ConfiguratorClosedWarn", new Dictionary<AppLanguage, string>
                    {
                        { AppLanguage.English, "ElriVex Configurator was closed. The VPN connection remains active." },
                        { AppLanguage.Italian, "ElriVex Configurator è stato chiuso. La connessione VPN rimane attiva." },
                        { AppLanguage.German, "ElriVex Configurator wurde geschlossen. Die VPN-Verbindung bleibt aktiv." },
                        { AppLanguage.French, "ElriVex Configurator a été fermé. La connexion VPN reste active." },
                        { AppLanguage.Dutch, "ElriVex Configurator is gesloten. De VPN-verbinding blijft actief." },
                        { AppLanguage.Russian, "ElriVex Configurator был закрыт. VPN-соединение остается активным." }
                    }
                },
                { "ConfiguratorOpenedNotice", new Dictionary<AppLanguage, string>
                    {
                        { AppLanguage.English, "ElriVex Configurator attached." },
                        { AppLanguage.Italian, "ElriVex Configurator collegato." },
                        { AppLanguage.German, "ElriVex Configurator verbunden." },
                        { AppLanguage.French, "ElriVex Configurator attaché." },
                        { AppLanguage.Dutch, "ElriVex Configurator gekoppeld." },
                        { AppLanguage.Russian, "ElriVex Configurator подключен." }
                    }
                },
                { "ExitConfirmActiveConn", new Dictionary<AppLanguage, string>
                    {
                        { AppLanguage.English, "There is an active connection.\nAre you sure you want to exit and disconnect?" },
                        { AppLanguage.Italian, "È presente una connessione attiva.\nSei sicuro di voler uscire e disconnettere?" },
                        { AppLanguage.German, "Es besteht eine aktive Verbindung.\nMöchten Sie wirklich beenden und die Verbindung trennen?" },
                        { AppLanguage.French, "Une connexion est active.\nÊtes-vous sûr de vouloir quitter et vous déconnecter ?" },
                        { AppLanguage.Dutch, "Er is een actieve verbinding.\nWeet u zeker dat u wilt afsluiten en de verbinding wilt verbreken?" },
                        { AppLanguage.Russian, "Есть активное подключение.\nВы уверены, что хотите выйти и отключиться?" }
                    }
                },
                { "ConfirmExitTitle", new Dictionary<AppLanguage, string>
                    {
                        { AppLanguage.English, "Confirm Exit" },
                        { AppLanguage.Italian, "Conferma Uscita" },
                        { AppLanguage.German, "Beenden bestätigen" },
                        { AppLanguage.French, "Confirmer la fermeture" },
                        { AppLanguage.Dutch, "Afsluiten bevestigen" },
                        { AppLanguage.Russian, "Подтверждение выхода" }
                    }
                },
                { "LogoutConfirmActiveConn", new Dictionary<AppLanguage, string>
                    {
                        { AppLanguage.English, "There is an active connection. Do you want to disconnect before logging out?" },
                        { AppLanguage.Italian, "È presente una connessione attiva. Vuoi disconnetterti prima di uscire dall'account?" },
                        { AppLanguage.German, "Es besteht eine aktive Verbindung. Möchten Sie die Verbindung vor dem Abmelden trennen?" },
                        { AppLanguage.French, "Une connexion est active. Voulez-vous vous déconnecter avant de vous déconnecter du compte ?" },
                        { AppLanguage.Dutch, "Er is een actieve verbinding. Wilt u de verbinding verbreken voordat u uitlogt?" },
                        { AppLanguage.Russian, "Есть активное подключение. Хотите отключиться перед выходом из аккаунта?" }
                    }
                },
                { "ConfirmLogoutTitle", new Dictionary<AppLanguage, string>
                    {
                        { AppLanguage.English, "Confirm Logout" },
                        { AppLanguage.Italian, "Conferma Disconnessione" },
                        { AppLanguage.German, "Abmelden bestätigen" },
                        { AppLanguage.French, "Confirmer la déconnexion" },
                        { AppLanguage.Dutch, "Uitloggen bevestigen" },
                        { AppLanguage.Russian, "Подтверждение выхода" }
                    }
                },
                { "SelectServerFirst", new Dictionary<AppLanguage, string>
                    {
                        { AppLanguage.English, "Please select a server first to manage favorites." },
                        { AppLanguage.Italian, "Seleziona prima un server per gestire i preferiti." },
                        { AppLanguage.German, "Bitte wählen Sie zuerst einen Server aus, um Favoriten zu verwalten." },
                        { AppLanguage.French, "Veuillez d'abord sélectionner un serveur pour gérer les favoris." },
                        { AppLanguage.Dutch, "Selecteer eerst een server om favorieten te beheren." },
                        { AppLanguage.Russian, "Пожалуйста, сначала выберите сервер для управления избранным." }
                    }
                },
                { "NoticeTitle", new Dictionary<AppLanguage, string>
                    {
                        { AppLanguage.English, "Notice" },
                        { AppLanguage.Italian, "Avviso" },
                        { AppLanguage.German, "Hinweis" },
                        { AppLanguage.French, "Remarque" },
                        { AppLanguage.Dutch, "Kennisgeving" },
                        { AppLanguage.Russian, "Уведомление" }
                    }
                },
                { "AuthRequiredMsg", new Dictionary<AppLanguage, string>
                    {
                        { AppLanguage.English, "Please log in with your Elrivex Cloud account to connect." },
                        { AppLanguage.Italian, "Accedi con il tuo account Elrivex Cloud per connetterti." },
                        { AppLanguage.German, "Bitte melden Sie sich mit Ihrem Elrivex Cloud-Konto an, um eine Verbindung herzustellen." },
                        { AppLanguage.French, "Veuillez vous connecter avec votre compte Elrivex Cloud pour vous connecter." },
                        { AppLanguage.Dutch, "Log in met uw Elrivex Cloud-account om verbinding te maken." },
                        { AppLanguage.Russian, "Пожалуйста, войдите с учетной записью Elrivex Cloud для подключения." }
                    }
                },
                { "AuthRequiredTitle", new Dictionary<AppLanguage, string>
                    {
                        { AppLanguage.English, "Authentication Required" },
                        { AppLanguage.Italian, "Autenticazione Richiesta" },
                        { AppLanguage.German, "Authentifizierung erforderlich" },
                        { AppLanguage.French, "Authentification requise" },
                        { AppLanguage.Dutch, "Authenticatie vereist" },
                        { AppLanguage.Russian, "Требуется авторизация" }
                    }
                },
                { "MissingServerMsg", new Dictionary<AppLanguage, string>
                    {
                        { AppLanguage.English, "Please select a valid server to connect." },
                        { AppLanguage.Italian, "Seleziona un server valido a cui connetterti." },
                        { AppLanguage.German, "Bitte wählen Sie einen gültigen Server für die Verbindung aus." },
                        { AppLanguage.French, "Veuillez sélectionner un serveur valide pour vous connecter." },
                        { AppLanguage.Dutch, "Selecteer een geldige server om verbinding te maken." },
                        { AppLanguage.Russian, "Пожалуйста, выберите сервер для подключения." }
                    }
                },
                { "MissingServerTitle", new Dictionary<AppLanguage, string>
                    {
                        { AppLanguage.English, "Missing Server" },
                        { AppLanguage.Italian, "Server non selezionato" },
                        { AppLanguage.German, "Fehlender Server" },
                        { AppLanguage.French, "Serveur manquant" },
                        { AppLanguage.Dutch, "Ontbrekende server" },
                        { AppLanguage.Russian, "Сервер не выбран" }
                    }
                },
                { "ServiceRestrictedMsg", new Dictionary<AppLanguage, string>
                    {
                        { AppLanguage.English, "Unable to reach the service.\n\nThe connection appears to be blocked by corporate or national firewall restrictions.\n\nConnection cannot be established." },
                        { AppLanguage.Italian, "Impossibile raggiungere il servizio.\n\nLa connessione sembra essere bloccata da restrizioni del firewall aziendale o nazionale.\n\nImpossibile stabilire la connessione." },
                        { AppLanguage.German, "Der Dienst kann nicht erreicht werden.\n\nDie Verbindung scheint durch Firewall-Einschränkungen blockiert zu sein.\n\nVerbindung kann nicht hergestellt werden." },
                        { AppLanguage.French, "Impossible de joindre le service.\n\nLa connexion semble être bloquée par des restrictions de pare-feu.\n\nLa connexion ne peut pas être établie." },
                        { AppLanguage.Dutch, "Kan de service niet bereiken.\n\nDe verbinding lijkt te worden geblokkeerd door firewallbeperkingen.\n\nVerbinding kan niet tot stand worden gebracht." },
                        { AppLanguage.Russian, "Не удается получить доступ к сервису.\n\nПодключение заблокировано ограничениями брандмауэра.\n\nНе удается установить соединение." }
                    }
                },
                { "ServiceRestrictedTitle", new Dictionary<AppLanguage, string>
                    {
                        { AppLanguage.English, "Service Restricted" },
                        { AppLanguage.Italian, "Servizio Limitato" },
                        { AppLanguage.German, "Dienst eingeschränkt" },
                        { AppLanguage.French, "Service restreint" },
                        { AppLanguage.Dutch, "Dienst beperkt" },
                        { AppLanguage.Russian, "Сервис ограничен" }
                    }
                },
                { "CloseWarnActiveVpn", new Dictionary<AppLanguage, string>
                    {
                        { AppLanguage.English, "There is an active VPN session. If you close the application you will be disconnected.\nAre you sure you want to exit?" },
                        { AppLanguage.Italian, "È presente una sessione VPN attiva. Se chiudi l'applicazione verrai disconnesso.\nSei sicuro di voler uscire?" },
                        { AppLanguage.German, "Es besteht eine aktive VPN-Sitzung. Wenn Sie die Anwendung schließen, wird die Verbindung getrennt.\nMöchten Sie wirklich beenden?" },
                        { AppLanguage.French, "Une session VPN est active. Si vous fermez l'application, vous serez déconnecté.\nÊtes-vous sûr de vouloir quitter ?" },
                        { AppLanguage.Dutch, "Er is een actieve VPN-sessie. Als u de applicatie sluit, wordt de verbinding verbroken.\nWeet u zeker dat u wilt afsluiten?" },
                        { AppLanguage.Russian, "Имеется активная сессия VPN. Если закрыть приложение, соединение будет разорвано.\nВы уверены, что хотите выйти?" }
                    }
                },
                { "FavDlgTitle", new Dictionary<AppLanguage, string>
                    {
                        { AppLanguage.English, "Manage Favorites" },
                        { AppLanguage.Italian, "Gestisci Preferiti" },
                        { AppLanguage.German, "Favoriten verwalten" },
                        { AppLanguage.French, "Gérer les favoris" },
                        { AppLanguage.Dutch, "Favorieten beheren" },
                        { AppLanguage.Russian, "Управление избранным" }
                    }
                },
                { "FavDlgAddHeader", new Dictionary<AppLanguage, string>
                    {
                        { AppLanguage.English, "Add to Favorites" },
                        { AppLanguage.Italian, "Aggiungi ai Preferiti" },
                        { AppLanguage.German, "Zu Favoriten hinzufügen" },
                        { AppLanguage.French, "Ajouter aux favoris" },
                        { AppLanguage.Dutch, "Toevoegen aan favorieten" },
                        { AppLanguage.Russian, "Добавить в избранное" }
                    }
                },
                { "FavDlgEditHeader", new Dictionary<AppLanguage, string>
                    {
                        { AppLanguage.English, "Edit Favorite" },
                        { AppLanguage.Italian, "Modifica Preferito" },
                        { AppLanguage.German, "Favorit bearbeiten" },
                        { AppLanguage.French, "Modifier le favori" },
                        { AppLanguage.Dutch, "Favoriet bewerken" },
                        { AppLanguage.Russian, "Изменить избранное" }
                    }
                },
                { "FavDlgSerial", new Dictionary<AppLanguage, string>
                    {
                        { AppLanguage.English, "Serial: {0}" },
                        { AppLanguage.Italian, "Seriale: {0}" },
                        { AppLanguage.German, "Seriennummer: {0}" },
                        { AppLanguage.French, "Numéro de série: {0}" },
                        { AppLanguage.Dutch, "Serienummer: {0}" },
                        { AppLanguage.Russian, "Серийный номер: {0}" }
                    }
                },
                { "FavDlgPrompt", new Dictionary<AppLanguage, string>
                    {
                        { AppLanguage.English, "Installation name or description:" },
                        { AppLanguage.Italian, "Nome dell'impianto o descrizione:" },
                        { AppLanguage.German, "Anlagenname oder Beschreibung:" },
                        { AppLanguage.French, "Nom de l'installation ou description:" },
                        { AppLanguage.Dutch, "Installatienaam of beschrijving:" },
                        { AppLanguage.Russian, "Название или описание установки:" }
                    }
                },
                { "Save", new Dictionary<AppLanguage, string>
                    {
                        { AppLanguage.English, "Save" },
                        { AppLanguage.Italian, "Salva" },
                        { AppLanguage.German, "Speichern" },
                        { AppLanguage.French, "Enregistrer" },
                        { AppLanguage.Dutch, "Opslaan" },
                        { AppLanguage.Russian, "Сохранить" }
                    }
                },
                { "Cancel", new Dictionary<AppLanguage, string>
                    {
                        { AppLanguage.English, "Cancel" },
                        { AppLanguage.Italian, "Annulla" },
                        { AppLanguage.German, "Abbrechen" },
                        { AppLanguage.French, "Annuler" },
                        { AppLanguage.Dutch, "Annuleren" },
                        { AppLanguage.Russian, "Отмена" }
                    }
                },
                { "Remove", new Dictionary<AppLanguage, string>
                    {
                        { AppLanguage.English, "Remove" },
                        { AppLanguage.Italian, "Rimuovi" },
                        { AppLanguage.German, "Entfernen" },
                        { AppLanguage.French, "Supprimer" },
                        { AppLanguage.Dutch, "Verwijderen" },
                        { AppLanguage.Russian, "Удалить" }
                    }
                },
                { "SetupDlgTitle", new Dictionary<AppLanguage, string>
                    {
                        { AppLanguage.English, "CalnoVio Network Setup" },
                        { AppLanguage.Italian, "Configurazione Rete CalnoVio" },
                        { AppLanguage.German, "CalnoVio Netzwerkeinrichtung" },
                        { AppLanguage.French, "Configuration réseau CalnoVio" },
                        { AppLanguage.Dutch, "CalnoVio Netwerkinstelling" },
                        { AppLanguage.Russian, "Настройка сети CalnoVio" }
                    }
                },
                { "SetupPrompt", new Dictionary<AppLanguage, string>
                    {
                        { AppLanguage.English, "Remote Client network components are not installed yet. Click Install to proceed." },
                        { AppLanguage.Italian, "I componenti di rete del Remote Client non sono ancora installati. Clicca Installa per procedere." },
                        { AppLanguage.German, "Die Remote Client-Netzwerkkomponenten sind noch nicht installiert. Klicken Sie auf Installieren, um fortzufahren." },
                        { AppLanguage.French, "Les composants réseau du Remote Client ne sont pas encore installés. Cliquez sur Installer pour continuer." },
                        { AppLanguage.Dutch, "Remote Client-netwerkcomponenten zijn nog niet geïnstalleerd. Klik op Installeren om door te gaan." },
                        { AppLanguage.Russian, "Сетевые компоненты Remote Client еще не установлены. Нажмите Установить для продолжения." }
                    }
                },
                { "SetupInProgress", new Dictionary<AppLanguage, string>
                    {
                        { AppLanguage.English, "Installation in progress, please wait..." },
                        { AppLanguage.Italian, "Installazione in corso, attendere..." },
                        { AppLanguage.German, "Installation läuft, bitte warten..." },
                        { AppLanguage.French, "Installation en cours, veuillez patienter..." },
                        { AppLanguage.Dutch, "Installatie bezig, even geduld..." },
                        { AppLanguage.Russian, "Выполняется установка, подождите..." }
                    }
                },
                { "SetupSuccess", new Dictionary<AppLanguage, string>
                    {
                        { AppLanguage.English, "Installation completed successfully!" },
                        { AppLanguage.Italian, "Installazione completata con successo!" },
                        { AppLanguage.German, "Installation erfolgreich abgeschlossen!" },
                        { AppLanguage.French, "Installation terminée avec succès !" },
                        { AppLanguage.Dutch, "Installatie succesvol voltooid!" },
                        { AppLanguage.Russian, "Установка успешно завершена!" }
                    }
                },
                { "SetupFailed", new Dictionary<AppLanguage, string>
                    {
                        { AppLanguage.English, "Installation failed." },
                        { AppLanguage.Italian, "Installazione non riuscita." },
                        { AppLanguage.German, "Installation fehlgeschlagen." },
                        { AppLanguage.French, "Échec de l'installation." },
                        { AppLanguage.Dutch, "Installatie mislukt." },
                        { AppLanguage.Russian, "Установка не удалась." }
                    }
                },
                { "SetupCancelledUac", new Dictionary<AppLanguage, string>
                    {
                        { AppLanguage.English, "Installation was cancelled by the user (UAC prompt declined)." },
                        { AppLanguage.Italian, "L'installazione è stata annullata dall'utente (richiesta UAC rifiutata)." },
                        { AppLanguage.German, "Die Installation wurde vom Benutzer abgebrochen (UAC-Eingabeaufforderung abgelehnt)." },
                        { AppLanguage.French, "L'installation a été annulée par l'utilisateur (invite UAC refusée)." },
                        { AppLanguage.Dutch, "Installatie is geannuleerd door de gebruiker (UAC-prompt geweigerd)." },
                        { AppLanguage.Russian, "Установка была отменена пользователем (отклонен запрос UAC)." }
                    }
                },
                { "SetupInstallerMissing", new Dictionary<AppLanguage, string>
                    {
                        { AppLanguage.English, "Installer file missing: {0}" },
                        { AppLanguage.Italian, "File di installazione mancante: {0}" },
                        { AppLanguage.German, "Installationsdatei fehlt: {0}" },
                        { AppLanguage.French, "Fichier d'installation manquant: {0}" },
                        { AppLanguage.Dutch, "Installatiebestand ontbreekt: {0}" },
                        { AppLanguage.Russian, "Файл установщика отсутствует: {0}" }
                    }
                },
                { "SetupErrorGeneric", new Dictionary<AppLanguage, string>
                    {
                        { AppLanguage.English, "Error during installation: {0}" },
                        { AppLanguage.Italian, "Errore durante l'installazione: {0}" },
                        { AppLanguage.German, "Fehler während der Installation: {0}" },
                        { AppLanguage.French, "Erreur pendant l'installation: {0}" },
                        { AppLanguage.Dutch, "Fout tijdens de installatie: {0}" },
                        { AppLanguage.Russian, "Ошибка во время установки: {0}" }
                    }
                },
                { "SetupNotCompletedExitCode", new Dictionary<AppLanguage, string>
                    {
                        { AppLanguage.English, "Installation not completed (Exit code: {0})" },
                        { AppLanguage.Italian, "Installazione non completata (Codice di uscita: {0})" },
                        { AppLanguage.German, "Installation nicht abgeschlossen (Exit-Code: {0})" },
                        { AppLanguage.French, "Installation non terminée (Code de sortie: {0})" },
                        { AppLanguage.Dutch, "Installatie niet voltooid (Exit code: {0})" },
                        { AppLanguage.Russian, "Установка не завершена (Код возврата: {0})" }
                    }
                },
                { "Install", new Dictionary<AppLanguage, string>
                    {
                        { AppLanguage.English, "Install" },
                        { AppLanguage.Italian, "Installa" },
                        { AppLanguage.German, "Installieren" },
                        { AppLanguage.French, "Installer" },
                        { AppLanguage.Dutch, "Installeren" },
                        { AppLanguage.Russian, "Установить" }
                    }
                },
                { "OK", new Dictionary<AppLanguage, string>
                    {
                        { AppLanguage.English, "OK" },
                        { AppLanguage.Italian, "OK" },
                        { AppLanguage.German, "OK" },
                        { AppLanguage.French, "OK" },
                        { AppLanguage.Dutch, "OK" },
                        { AppLanguage.Russian, "OK" }
                    }
                },
                { "LogLoggedInAs", new Dictionary<AppLanguage, string>
                    {
                        { AppLanguage.English, "Logged in as: {0}" },
                        { AppLanguage.Italian, "Connesso come: {0}" },
                        { AppLanguage.German, "Angemeldet als: {0}" },
                        { AppLanguage.French, "Connecté en tant que: {0}" },
                        { AppLanguage.Dutch, "Ingelogd als: {0}" },
                        { AppLanguage.Russian, "Выполнен вход как: {0}" }
                    }
                },
                { "LogNoActiveSession", new Dictionary<AppLanguage, string>
                    {
                        { AppLanguage.English, "No active session detected. Please log in to view servers." },
                        { AppLanguage.Italian, "Nessuna sessione attiva rilevata. Accedi per visualizzare i server." },
                        { AppLanguage.German, "Keine aktive Sitzung erkannt. Bitte melden Sie sich an, um Server anzuzeigen." },
                        { AppLanguage.French, "Aucune session active détectée. Veuillez vous connecter pour afficher les serveurs." },
                        { AppLanguage.Dutch, "Geen actieve sessie gedetecteerd. Log in om servers te bekijken." },
                        { AppLanguage.Russian, "Активная сессия не обнаружена. Пожалуйста, войдите для просмотра серверов." }
                    }
                },
                { "LogOpeningLoginPage", new Dictionary<AppLanguage, string>
                    {
                        { AppLanguage.English, "Opening Elrivex Cloud login page in browser..." },
                        { AppLanguage.Italian, "Apertura della pagina di accesso Elrivex Cloud nel browser..." },
                        { AppLanguage.German, "Elrivex Cloud-Anmeldeseite wird im Browser geöffnet..." },
                        { AppLanguage.French, "Ouverture de la page de connexion Elrivex Cloud dans le navigateur..." },
                        { AppLanguage.Dutch, "Elrivex Cloud-inlogpagina openen in browser..." },
                        { AppLanguage.Russian, "Открытие страницы входа Elrivex Cloud в браузере..." }
                    }
                },
                { "LogLoginSuccess", new Dictionary<AppLanguage, string>
                    {
                        { AppLanguage.English, "Login successful: {0}" },
                        { AppLanguage.Italian, "Accesso riuscito: {0}" },
                        { AppLanguage.German, "Anmeldung erfolgreich: {0}" },
                        { AppLanguage.French, "Connexion réussie: {0}" },
                        { AppLanguage.Dutch, "Inloggen geslaagd: {0}" },
                        { AppLanguage.Russian, "Вход успешно выполнен: {0}" }
                    }
                },
                { "LogLoginFailed", new Dictionary<AppLanguage, string>
                    {
                        { AppLanguage.English, "Login cancelled or failed." },
                        { AppLanguage.Italian, "Accesso annullato o non riuscito." },
                        { AppLanguage.German, "Anmeldung abgebrochen oder fehlgeschlagen." },
                        { AppLanguage.French, "Connexion annulée ou échouée." },
                        { AppLanguage.Dutch, "Inloggen geannuleerd of mislukt." },
                        { AppLanguage.Russian, "Вход отменен или не удался." }
                    }
                },
                { "LogLoggedOut", new Dictionary<AppLanguage, string>
                    {
                        { AppLanguage.English, "Elrivex Cloud account logged out." },
                        { AppLanguage.Italian, "Account Elrivex Cloud disconnesso." },
                        { AppLanguage.German, "Elrivex Cloud-Konto abgemeldet." },
                        { AppLanguage.French, "Compte Elrivex Cloud déconnecté." },
                        { AppLanguage.Dutch, "Elrivex Cloud-account uitgelogd." },
                        { AppLanguage.Russian, "Выполнен выход из аккаунта Elrivex Cloud." }
                    }
                },
                { "LogRetrievingServers", new Dictionary<AppLanguage, string>
                    {
                        { AppLanguage.English, "Retrieving authorized servers from Elrivex Cloud..." },
                        { AppLanguage.Italian, "Recupero dei server autorizzati da Elrivex Cloud..." },
                        { AppLanguage.German, "Autorisierte Server werden von Elrivex Cloud abgerufen..." },
                        { AppLanguage.French, "Récupération des serveurs autorisés depuis Elrivex Cloud..." },
                        { AppLanguage.Dutch, "Geautoriseerde servers ophalen van Elrivex Cloud..." },
                        { AppLanguage.Russian, "Получение авторизованных серверов из Elrivex Cloud..." }
                    }
                },
                { "LogFoundServers", new Dictionary<AppLanguage, string>
                    {
                        { AppLanguage.English, "Found {0} authorized server(s)." },
                        { AppLanguage.Italian, "Trovati {0} server autorizzati." },
                        { AppLanguage.German, "{0} autorisierte(r) Server gefunden." },
                        { AppLanguage.French, "{0} serveur(s) autorisé(s) trouvé(s)." },
                        { AppLanguage.Dutch, "{0} geautoriseerde server(s) gevonden." },
                        { AppLanguage.Russian, "Найдено авторизованных серверов: {0}." }
                    }
                },
                { "LogCopiedToClipboard", new Dictionary<AppLanguage, string>
                    {
                        { AppLanguage.English, "Copied {0} ({1}) to clipboard." },
                        { AppLanguage.Italian, "Copiato {0} ({1}) negli appunti." },
                        { AppLanguage.German, "{0} ({1}) in die Zwischenablage kopiert." },
                        { AppLanguage.French, "{0} ({1}) copié dans le presse-papiers." },
                        { AppLanguage.Dutch, "{0} ({1}) gekopieerd naar klembord." },
                        { AppLanguage.Russian, "{0} ({1}) скопировано в буфер обмена." }
                    }
                },
                { "LogNetworkSetupCancelled", new Dictionary<AppLanguage, string>
                    {
                        { AppLanguage.English, "Network components installation cancelled or failed." },
                        { AppLanguage.Italian, "Installazione dei componenti di rete annullata o non riuscita." },
                        { AppLanguage.German, "Installation der Netzwerkkomponenten abgebrochen oder fehlgeschlagen." },
                        { AppLanguage.French, "Installation des composants réseau annulée ou échouée." },
                        { AppLanguage.Dutch, "Installatie van netwerkcomponenten geannuleerd of mislukt." },
                        { AppLanguage.Russian, "Установка сетевых компонентов отменена или не удалась." }
                    }
                },
                { "LogTestingReachability", new Dictionary<AppLanguage, string>
                    {
                        { AppLanguage.English, "Testing service reachability..." },
                        { AppLanguage.Italian, "Test raggiungibilità del servizio..." },
                        { AppLanguage.German, "Diensterreichbarkeit wird getestet..." },
                        { AppLanguage.French, "Test de joignabilité du service..." },
                        { AppLanguage.Dutch, "Bereikbaarheid van de service testen..." },
                        { AppLanguage.Russian, "Проверка доступности сервиса..." }
                    }
                },
                { "LogServiceUnreachableRestricted", new Dictionary<AppLanguage, string>
                    {
                        { AppLanguage.English, "ERROR: Service is unreachable. Connection blocked by network or firewall restrictions." },
                        { AppLanguage.Italian, "ERRORE: Servizio non raggiungibile. Connessione bloccata da restrizioni di rete o firewall." },
                        { AppLanguage.German, "FEHLER: Dienst ist nicht erreichbar. Verbindung durch Netzwerk- oder Firewall-Einschränkungen blockiert." },
                        { AppLanguage.French, "ERREUR: Le service est inaccessible. Connexion bloquée par des restrictions réseau ou pare-feu." },
                        { AppLanguage.Dutch, "FOUT: Service is onbereikbaar. Verbinding geblokkeerd door netwerk- of firewallbeperkingen." },
                        { AppLanguage.Russian, "ОШИБКА: Сервис недоступен. Подключение заблокировано ограничениями сети или брандмауэра." }
                    }
                },
                { "LogNoInternet", new Dictionary<AppLanguage, string>
                    {
                        { AppLanguage.English, "ERROR: No internet connection detected." },
                        { AppLanguage.Italian, "ERRORE: Nessuna connessione internet rilevata." },
                        { AppLanguage.German, "FEHLER: Keine Internetverbindung erkannt." },
                        { AppLanguage.French, "ERREUR: Aucune connexion Internet détectée." },
                        { AppLanguage.Dutch, "FOUT: Geen internetverbinding gedetecteerd." },
                        { AppLanguage.Russian, "ОШИБКА: Интернет-соединение не обнаружено." }
                    }
                },
                { "LogCheckingServerStatus", new Dictionary<AppLanguage, string>
                    {
                        { AppLanguage.English, "Checking server status..." },
                        { AppLanguage.Italian, "Verifica dello stato del server..." },
                        { AppLanguage.German, "Serverstatus wird überprüft..." },
                        { AppLanguage.French, "Vérification de l'état du serveur..." },
                        { AppLanguage.Dutch, "Serverstatus controleren..." },
                        { AppLanguage.Russian, "Проверка состояния сервера..." }
                    }
                },
                { "LogRequestingTunnelAccess", new Dictionary<AppLanguage, string>
                    {
                        { AppLanguage.English, "Requesting tunnel access..." },
                        { AppLanguage.Italian, "Richiesta di accesso al tunnel..." },
                        { AppLanguage.German, "Tunnelzugriff wird angefordert..." },
                        { AppLanguage.French, "Demande d'accès au tunnel..." },
                        { AppLanguage.Dutch, "Tunneltoegang aanvragen..." },
                        { AppLanguage.Russian, "Запрос доступа к туннелю..." }
                    }
                },
                { "LogTunnelRenewalWarn", new Dictionary<AppLanguage, string>
                    {
                        { AppLanguage.English, "WARNING: Tunnel renewal or edge notification not confirmed, proceeding..." },
                        { AppLanguage.Italian, "ATTENZIONE: Rinnovo del tunnel o notifica edge non confermati, proseguo..." },
                        { AppLanguage.German, "WARNUNG: Tunnelverlängerung oder Edge-Benachrichtigung nicht bestätigt, fahre fort..." },
                        { AppLanguage.French, "AVERTISSEMENT: Renouvellement du tunnel ou notification edge non confirmés, poursuite..." },
                        { AppLanguage.Dutch, "WAARSCHUWING: Tunnelvernieuwing of edge-melding niet bevestigd, doorgaan..." },
                        { AppLanguage.Russian, "ПРЕДУПРЕЖДЕНИЕ: Продление туннеля или уведомление edge не подтверждено, продолжение..." }
                    }
                },
                { "LogLoadingCredentials", new Dictionary<AppLanguage, string>
                    {
                        { AppLanguage.English, "Loading security credentials..." },
                        { AppLanguage.Italian, "Caricamento delle credenziali di sicurezza..." },
                        { AppLanguage.German, "Sicherheitsanmeldeinformationen werden geladen..." },
                        { AppLanguage.French, "Chargement des identifiants de sécurité..." },
                        { AppLanguage.Dutch, "Beveiligingsgegevens laden..." },
                        { AppLanguage.Russian, "Загрузка учетных данных безопасности..." }
                    }
                },
                { "LogEstablishingConnection", new Dictionary<AppLanguage, string>
                    {
                        { AppLanguage.English, "Establishing secure connection..." },
                        { AppLanguage.Italian, "Creazione della connessione sicura..." },
                        { AppLanguage.German, "Sichere Verbindung wird aufgebaut..." },
                        { AppLanguage.French, "Établissement de la connexion sécurisée..." },
                        { AppLanguage.Dutch, "Beveiligde verbinding tot stand brengen..." },
                        { AppLanguage.Russian, "Установка защищенного соединения..." }
                    }
                },
                { "LogWaitingForConnection", new Dictionary<AppLanguage, string>
                    {
                        { AppLanguage.English, "Waiting for connection..." },
                        { AppLanguage.Italian, "In attesa della connessione..." },
                        { AppLanguage.German, "Warten auf Verbindung..." },
                        { AppLanguage.French, "En attente de connexion..." },
                        { AppLanguage.Dutch, "Wachten op verbinding..." },
                        { AppLanguage.Russian, "Ожидание подключения..." }
                    }
                },
                { "LogExtendedMode", new Dictionary<AppLanguage, string>
                    {
                        { AppLanguage.English, "Extended mode." },
                        { AppLanguage.Italian, "Modalità estesa." },
                        { AppLanguage.German, "Erweiterter Modus." },
                        { AppLanguage.French, "Mode étendu." },
                        { AppLanguage.Dutch, "Uitgebreide modus." },
                        { AppLanguage.Russian, "Расширенный режим." }
                    }
                },
                { "LogVerifyingServer", new Dictionary<AppLanguage, string>
                    {
                        { AppLanguage.English, "Verifying server..." },
                        { AppLanguage.Italian, "Verifica del server..." },
                        { AppLanguage.German, "Server wird überprüft..." },
                        { AppLanguage.French, "Vérification du serveur..." },
                        { AppLanguage.Dutch, "Server verifiëren..." },
                        { AppLanguage.Russian, "Проверка сервера..." }
                    }
                },
                { "LogDirectMode", new Dictionary<AppLanguage, string>
                    {
                        { AppLanguage.English, "Direct mode." },
                        { AppLanguage.Italian, "Modalità diretta." },
                        { AppLanguage.German, "Direktmodus." },
                        { AppLanguage.French, "Mode direct." },
                        { AppLanguage.Dutch, "Directe modus." },
                        { AppLanguage.Russian, "Прямой режим." }
                    }
                },
                { "LogHeartbeatDisabled", new Dictionary<AppLanguage, string>
                    {
                        { AppLanguage.English, "Heartbeat disabled (direct connect mode)." },
                        { AppLanguage.Italian, "Heartbeat disabilitato (modalità connessione diretta)." },
                        { AppLanguage.German, "Heartbeat deaktiviert (Direktverbindungsmodus)." },
                        { AppLanguage.French, "Heartbeat désactivé (mode connexion directe)." },
                        { AppLanguage.Dutch, "Heartbeat uitgeschakeld (directe verbindingsmodus)." },
                        { AppLanguage.Russian, "Heartbeat отключен (режим прямого подключения)." }
                    }
                },
                { "LogConnectionEstablished", new Dictionary<AppLanguage, string>
                    {
                        { AppLanguage.English, "Connection successfully established." },
                        { AppLanguage.Italian, "Connessione stabilita con successo." },
                        { AppLanguage.German, "Verbindung erfolgreich hergestellt." },
                        { AppLanguage.French, "Connexion établie avec succès." },
                        { AppLanguage.Dutch, "Verbinding succesvol tot stand gebracht." },
                        { AppLanguage.Russian, "Соединение успешно установлено." }
                    }
                },
                { "LogErrorGeneric", new Dictionary<AppLanguage, string>
                    {
                        { AppLanguage.English, "ERROR: {0}" },
                        { AppLanguage.Italian, "ERRORE: {0}" },
                        { AppLanguage.German, "FEHLER: {0}" },
                        { AppLanguage.French, "ERREUR: {0}" },
                        { AppLanguage.Dutch, "FOUT: {0}" },
                        { AppLanguage.Russian, "ОШИБКА: {0}" }
                    }
                },
                { "LogClosingConnection", new Dictionary<AppLanguage, string>
                    {
                        { AppLanguage.English, "Closing connection..." },
                        { AppLanguage.Italian, "Chiusura connessione..." },
                        { AppLanguage.German, "Verbindung wird geschlossen..." },
                        { AppLanguage.French, "Fermeture de la connexion..." },
                        { AppLanguage.Dutch, "Verbinding sluiten..." },
                        { AppLanguage.Russian, "Закрытие соединения..." }
                    }
                },
                { "LogErrorDisconnect", new Dictionary<AppLanguage, string>
                    {
                        { AppLanguage.English, "Error during disconnection: {0}" },
                        { AppLanguage.Italian, "Errore durante la disconnessione: {0}" },
                        { AppLanguage.German, "Fehler beim Trennen der Verbindung: {0}" },
                        { AppLanguage.French, "Erreur lors de la déconnexion: {0}" },
                        { AppLanguage.Dutch, "Fout tijdens het verbreken: {0}" },
                        { AppLanguage.Russian, "Ошибка при отключении: {0}" }
                    }
                },
                { "LogDisconnected", new Dictionary<AppLanguage, string>
                    {
                        { AppLanguage.English, "Disconnected." },
                        { AppLanguage.Italian, "Disconnesso." },
                        { AppLanguage.German, "Getrennt." },
                        { AppLanguage.French, "Déconnecté." },
                        { AppLanguage.Dutch, "Verbroken." },
                        { AppLanguage.Russian, "Отключено." }
                    }
                },
                { "LogLeaseRenewalFailedHeartbeat", new Dictionary<AppLanguage, string>
                    {
                        { AppLanguage.English, "Warning: Lease renewal failed at heartbeat tick." },
                        { AppLanguage.Italian, "Attenzione: Rinnovo del lease non riuscito al controllo heartbeat." },
                        { AppLanguage.German, "Warnung: Lease-Verlängerung beim Heartbeat fehlgeschlagen." },
                        { AppLanguage.French, "Avertissement: Échec du renouvellement du bail lors du heartbeat." },
                        { AppLanguage.Dutch, "Waarschuwing: Leasevernieuwing mislukt bij heartbeat." },
                        { AppLanguage.Russian, "Предупреждение: Сбой продления аренды при проверке heartbeat." }
                    }
                },
                { "EdgeOfflineErrorMsg", new Dictionary<AppLanguage, string>
                    {
                        { AppLanguage.English, "Unable to connect: The target Elrivex server is not connected to the cloud or is unreachable." },
                        { AppLanguage.Italian, "Impossibile connettersi: Il server Elrivex di destinazione non è connesso al cloud o non è raggiungibile." },
                        { AppLanguage.German, "Verbindung nicht möglich: Der Elrivex-Zielserver ist nicht mit der Cloud verbunden oder nicht erreichbar." },
                        { AppLanguage.French, "Impossible de se connecter: Le serveur Elrivex cible n'est pas connecté au cloud ou est inaccessible." },
                        { AppLanguage.Dutch, "Kan geen verbinding maken: De doel-Elrivex-server is niet verbonden met de cloud of is onbereikbaar." },
                        { AppLanguage.Russian, "Не удается подключиться: Целевой сервер Elrivex не подключен к облаку или недоступен." }
                    }
                },
                { "EdgeOfflineErrorTitle", new Dictionary<AppLanguage, string>
                    {
                        { AppLanguage.English, "Server Unreachable" },
                        { AppLanguage.Italian, "Server non raggiungibile" },
                        { AppLanguage.German, "Server nicht erreichbar" },
                        { AppLanguage.French, "Serveur inaccessible" },
                        { AppLanguage.Dutch, "Server onbereikbaar" },
                        { AppLanguage.Russian, "Сервер недоступен" }
                    }
                },
                { "EdgeJoinTimeoutErrorMsg", new Dictionary<AppLanguage, string>
                    {
                        { AppLanguage.English, "Connection dropped: The target Elrivex server did not join the VPN session." },
                        { AppLanguage.Italian, "Connessione interrotta: Il server Elrivex di destinazione non si è unito alla sessione VPN." },
                        { AppLanguage.German, "Verbindung abgebrochen: Der Elrivex-Zielserver ist der VPN-Sitzung nicht beigetreten." },
                        { AppLanguage.French, "Connexion interrompue: Le serveur Elrivex cible n'a pas rejoint la session VPN." },
                        { AppLanguage.Dutch, "Verbinding verbroken: De doel-Elrivex-server heeft niet deelgenomen aan de VPN-sessie." },
                        { AppLanguage.Russian, "Соединение разорвано: Целевой сервер Elrivex не присоединился к сессии VPN." }
                    }
                },
                { "EdgeJoinTimeoutErrorTitle", new Dictionary<AppLanguage, string>
                    {
                        { AppLanguage.English, "Server Connection Failed" },
                        { AppLanguage.Italian, "Connessione server non riuscita" },
                        { AppLanguage.German, "Serververbindung fehlgeschlagen" },
                        { AppLanguage.French, "Échec de la connexion au serveur" },
                        { AppLanguage.Dutch, "Serververbinding mislukt" },
                        { AppLanguage.Russian, "Ошибка подключения сервера" }
                    }
                },
                { "LogEdgeOfflineError", new Dictionary<AppLanguage, string>
                    {
                        { AppLanguage.English, "ERROR: Target Elrivex server is offline or unreachable. Connection aborted." },
                        { AppLanguage.Italian, "ERRORE: Il server Elrivex di destinazione è offline o non raggiungibile. Connessione interrotta." },
                        { AppLanguage.German, "FEHLER: Der Elrivex-Zielserver ist offline oder nicht erreichbar. Verbindung abgebrochen." },
                        { AppLanguage.French, "ERREUR: Le serveur Elrivex cible est hors ligne ou inaccessible. Connexion interrompue." },
                        { AppLanguage.Dutch, "FOUT: Doel-Elrivex-server is offline of onbereikbaar. Verbinding afgebroken." },
                        { AppLanguage.Russian, "ОШИБКА: Целевой сервер Elrivex не в сети или недоступен. Подключение прервано." }
                    }
                },
                { "LogEdgeJoinTimeoutError", new Dictionary<AppLanguage, string>
                    {
                        { AppLanguage.English, "ERROR: Target Elrivex server did not join the VPN session. Connection dropped." },
                        { AppLanguage.Italian, "ERRORE: Il server Elrivex di destinazione non si è unito alla sessione VPN. Connessione interrotta." },
                        { AppLanguage.German, "FEHLER: Der Elrivex-Zielserver ist der VPN-Sitzung nicht beigetreten. Verbindung getrennt." },
                        { AppLanguage.French, "ERREUR: Le serveur Elrivex cible n'a pas rejoint la session VPN. Connexion interrompue." },
                        { AppLanguage.Dutch, "FOUT: Doel-Elrivex-server heeft niet deelgenomen aan de VPN-sessie. Verbinding verbroken." },
                        { AppLanguage.Russian, "ОШИБКА: Целевой сервер Elrivex не присоединился к сессии VPN. Соединение разорвано." }
                    }
                },
                { "LogWaitingForServerProgress", new Dictionary<AppLanguage, string>
                    {
                        { AppLanguage.English, "Waiting for server to join VPN session ({0}s/{1}s)..." },
                        { AppLanguage.Italian, "Attesa che il server si unisca alla sessione VPN ({0}s/{1}s)..." },
                        { AppLanguage.German, "Warten auf Beitritt des Servers zur VPN-Sitzung ({0}s/{1}s)..." },
                        { AppLanguage.French, "En attente que le serveur rejoigne la session VPN ({0}s/{1}s)..." },
                        { AppLanguage.Dutch, "Wachten tot de server deelneemt aan de VPN-sessie ({0}s/{1}s)..." },
                        { AppLanguage.Russian, "Ожидание присоединения сервера к VPN-сессии ({0}с/{1}с)..." }
                    }
                },
                { "LogRetryingServerPush", new Dictionary<AppLanguage, string>
                    {
                        { AppLanguage.English, "Re-sending connection request to the server..." },
                        { AppLanguage.Italian, "Nuovo invio richiesta di connessione al server..." },
                        { AppLanguage.German, "Verbindungsanforderung an den Server wird erneut gesendet..." },
                        { AppLanguage.French, "Nouvel envoi de la demande de connexion au serveur..." },
                        { AppLanguage.Dutch, "Verbindingsverzoek opnieuw naar server sturen..." },
                        { AppLanguage.Russian, "Повторная отправка запроса подключения серверу..." }
                    }
                },
                { "SuperUserActive", new Dictionary<AppLanguage, string>
                    {
                        { AppLanguage.English, "🛡️ Super User (Support)" },
                        { AppLanguage.Italian, "🛡️ Super User (Supporto)" },
                        { AppLanguage.German, "🛡️ Super-User (Support)" },
                        { AppLanguage.French, "🛡️ Super Utilisateur (Support)" },
                        { AppLanguage.Dutch, "🛡️ Super User (Support)" },
                        { AppLanguage.Russian, "🛡️ Super User (Поддержка)" }
                    }
                },
                { "LogSuperUserActive", new Dictionary<AppLanguage, string>
                    {
                        { AppLanguage.English, "Super User mode active." },
                        { AppLanguage.Italian, "Modalità Super User attiva." },
                        { AppLanguage.German, "Super-User-Modus aktiv." },
                        { AppLanguage.French, "Mode Super Utilisateur actif." },
                        { AppLanguage.Dutch, "Super User-modus actief." },
                        { AppLanguage.Russian, "Режим Super User активен." }
                    }
                },
                { "LogCheckingCompatibility", new Dictionary<AppLanguage, string>
                    {
                        { AppLanguage.English, "Checking service version and protocol compatibility..." },
                        { AppLanguage.Italian, "Verifica compatibilità versione e protocollo del servizio in corso..." },
                        { AppLanguage.German, "Überprüfung der Dienstversion und Protokollkompatibilität..." },
                        { AppLanguage.French, "Vérification de la version du service et de la compatibilité du protocole..." },
                        { AppLanguage.Dutch, "Serviceversie en protocolcompatibiliteit controleren..." },
                        { AppLanguage.Russian, "Проверка версии службы и совместимости протокола..." }
                    }
                },
                { "LogProtocolMismatch", new Dictionary<AppLanguage, string>
                    {
                        { AppLanguage.English, "ERROR: Incompatible protocol version (Server: {0}, Client: {1}). Please update CalnoVio." },
                        { AppLanguage.Italian, "ERRORE: Versione del protocollo non compatibile (Server: {0}, Client: {1}). Aggiornare CalnoVio." },
                        { AppLanguage.German, "FEHLER: Inkompatible Protokollversion (Server: {0}, Client: {1}). Bitte aktualisieren Sie den CalnoVio." },
                        { AppLanguage.French, "ERREUR: Version de protocole incompatible (Serveur: {0}, Client: {1}). Veuillez mettre à jour CalnoVio." },
                        { AppLanguage.Dutch, "FOUT: Incompatibele protocolversie (Server: {0}, Client: {1}). Update CalnoVio a.u.b." },
                        { AppLanguage.Russian, "ОШИБКА: Несовместимая версия протокола (Сервер: {0}, Клиент: {1}). Пожалуйста, обновите CalnoVio." }
                    }
                },
                { "LogClientOutdated", new Dictionary<AppLanguage, string>
                    {
                        { AppLanguage.English, "ERROR: This service requires CalnoVio v{0} or higher (Current: v{1}). Please update your client." },
                        { AppLanguage.Italian, "ERRORE: Questo servizio richiede CalnoVio v{0} o superiore (Attuale: v{1}). Aggiornare il client." },
                        { AppLanguage.German, "FEHLER: Dieser Dienst erfordert CalnoVio v{0} oder höher (Aktuell: v{1}). Bitte aktualisieren Sie Ihren Client." },
                        { AppLanguage.French, "ERREUR: Ce service nécessite CalnoVio v{0} ou supérieur (Actuel: v{1}). Veuillez mettre à jour votre client." },
                        { AppLanguage.Dutch, "FOUT: Deze service vereist CalnoVio v{0} of hoger (Huidig: v{1}). Update uw client a.u.b." },
                        { AppLanguage.Russian, "ОШИБКА: Для этой службы требуется CalnoVio версии {0} или выше (Текущая: {1}). Пожалуйста, обновите клиент." }
                    }
                },
                { "ProtocolMismatchTitle", new Dictionary<AppLanguage, string>
                    {
                        { AppLanguage.English, "Protocol Incompatibility" },
                        { AppLanguage.Italian, "Incompatibilità Protocollo" },
                        { AppLanguage.German, "Protokoll-Inkompatibilität" },
                        { AppLanguage.French, "Incompatibilité de protocole" },
                        { AppLanguage.Dutch, "Protocol Incompatibiliteit" },
                        { AppLanguage.Russian, "Несовместимость протокола" }
                    }
                },
                { "ProtocolMismatchMsg", new Dictionary<AppLanguage, string>
                    {
                        { AppLanguage.English, "The remote service uses protocol version {0}, while this client supports version {1}.\n\nPlease update CalnoVio to connect." },
                        { AppLanguage.Italian, "Il servizio remoto utilizza la versione di protocollo {0}, mentre questo client supporta la versione {1}.\n\nAggiornare CalnoVio per potersi connettere." },
                        { AppLanguage.German, "Der Remote-Dienst verwendet Protokollversion {0}, während dieser Client Version {1} unterstützt.\n\nBitte aktualisieren Sie den CalnoVio, um eine Verbindung herzustellen." },
                        { AppLanguage.French, "Le service distant utilise la version de protocole {0}, tandis que ce client prend en charge la version {1}.\n\nVeuillez mettre à jour CalnoVio pour vous connecter." },
                        { AppLanguage.Dutch, "De externe service gebruikt protocolversie {0}, terwijl deze client versie {1} ondersteunt.\n\nUpdate CalnoVio om verbinding te maken." },
                        { AppLanguage.Russian, "Удаленная служба использует версию протокола {0}, тогда как этот клиент поддерживает версию {1}.\n\nПожалуйста, обновите CalnoVio для подключения." }
                    }
                },
                { "ClientOutdatedTitle", new Dictionary<AppLanguage, string>
                    {
                        { AppLanguage.English, "Client Update Required" },
                        { AppLanguage.Italian, "Aggiornamento Client Richiesto" },
                        { AppLanguage.German, "Client-Aktualisierung erforderlich" },
                        { AppLanguage.French, "Mise à jour du client requise" },
                        { AppLanguage.Dutch, "Client Update Vereist" },
                        { AppLanguage.Russian, "Требуется обновление клиента" }
                    }
                },
                { "ClientOutdatedMsg", new Dictionary<AppLanguage, string>
                    {
                        { AppLanguage.English, "The remote service requires CalnoVio version {0} or higher.\n\nYour current version is {1}. Please update your application to continue." },
                        { AppLanguage.Italian, "Il servizio remoto richiede CalnoVio versione {0} o superiore.\n\nLa versione attualmente installata è {1}. Aggiornare l'applicazione per continuare." },
                        { AppLanguage.German, "Der Remote-Dienst erfordert CalnoVio Version {0} oder höher.\n\nIhre aktuelle Version ist {1}. Bitte aktualisieren Sie Ihre Anwendung, um fortzufahren." },
                        { AppLanguage.French, "Le service distant nécessite CalnoVio version {0} ou supérieure.\n\nVotre version actuelle est {1}. Veuillez mettre à jour votre application pour continuer." },
                        { AppLanguage.Dutch, "De externe service vereist CalnoVio versie {0} of hoger.\n\nUw huidige versie is {1}. Update uw applicatie om door te gaan." },
                        { AppLanguage.Russian, "Для удаленной службы требуется CalnoVio версии {0} или выше.\n\nВаша текущая версия: {1}. Пожалуйста, обновите приложение для продолжения." }
                    }
                },
                { "ServiceVersionUnavailableTitle", new Dictionary<AppLanguage, string>
                    {
                        { AppLanguage.English, "Service Version Check Failed" },
                        { AppLanguage.Italian, "Verifica Versione Servizio Fallita" },
                        { AppLanguage.German, "Dienstversionsprüfung fehlgeschlagen" },
                        { AppLanguage.French, "Échec de la vérification de version" },
                        { AppLanguage.Dutch, "Serviceversiecontrole mislukt" },
                        { AppLanguage.Russian, "Ошибка проверки версии службы" }
                    }
                },
                { "ServiceVersionUnavailableMsg", new Dictionary<AppLanguage, string>
                    {
                        { AppLanguage.English, "Unable to verify the Cloud Service version or compatibility (the service may be outdated or version endpoint is not responding).\n\nConnection cannot be established." },
                        { AppLanguage.Italian, "Impossibile verificare la versione o la compatibilità del servizio Cloud (il server potrebbe essere obsoleto o l'endpoint non risponde).\n\nImpossibile stabilire la connessione." },
                        { AppLanguage.German, "Die Version oder Kompatibilität des Cloud-Dienstes konnte nicht überprüft werden.\n\nVerbindung kann nicht hergestellt werden." },
                        { AppLanguage.French, "Impossible de vérifier la version ou la compatibilité du service Cloud.\n\nLa connexion ne peut pas être établie." },
                        { AppLanguage.Dutch, "Kan de Cloud Service-versie of -compatibiliteit niet verifiëren.\n\nVerbinding kan niet tot stand worden gebracht." },
                        { AppLanguage.Russian, "Не удалось проверить версию или совместимость облачной службы.\n\nНевозможно установить соединение." }
                    }
                },
                { "EdgeVersionMismatchTitle", new Dictionary<AppLanguage, string>
                    {
                        { AppLanguage.English, "Edge Server Version Error" },
                        { AppLanguage.Italian, "Errore Versione Server Edge" },
                        { AppLanguage.German, "Edge-Server-Versionsfehler" },
                        { AppLanguage.French, "Erreur de version du serveur Edge" },
                        { AppLanguage.Dutch, "Edge Server Versiefout" },
                        { AppLanguage.Russian, "Ошибка версии Edge-сервера" }
                    }
                },
                { "EdgeMissingVersionMsg", new Dictionary<AppLanguage, string>
                    {
                        { AppLanguage.English, "The target Elrivex server ({0}) does not report a valid Remote Service version (legacy firmware without version.json).\n\nPlease update the Elrivex Server firmware to connect." },
                        { AppLanguage.Italian, "Il server Elrivex di destinazione ({0}) non comunica una versione del servizio remoto valida (firmware legacy senza version.json).\n\nAggiornare il firmware del Elrivex Server per connettersi." },
                        { AppLanguage.German, "Der Elrivex-Zielserver ({0}) meldet keine gültige Remote-Dienstversion (Legacy-Firmware).\n\nBitte aktualisieren Sie die Firmware." },
                        { AppLanguage.French, "Le serveur Elrivex cible ({0}) ne signale pas de version valide du service distant.\n\nVeuillez mettre à jour le micrologiciel." },
                        { AppLanguage.Dutch, "De Elrivex-doelserver ({0}) meldt geen geldige Remote Service-versie.\n\nWerk de firmware bij." },
                        { AppLanguage.Russian, "Целевой сервер Elrivex ({0}) не сообщает действительную версию удаленной службы.\n\nПожалуйста, обновите прошивку сервера." }
                    }
                },
                { "EdgeProtocolMismatchMsg", new Dictionary<AppLanguage, string>
                    {
                        { AppLanguage.English, "The target Elrivex server ({0}) uses an incompatible protocol (Server: {1}, Client: {2}).\n\nPlease update the Elrivex Server firmware." },
                        { AppLanguage.Italian, "Il server Elrivex di destinazione ({0}) utilizza un protocollo non compatibile (Server: {1}, Client: {2}).\n\nAggiornare il firmware del Elrivex Server." },
                        { AppLanguage.German, "Der Elrivex-Zielserver ({0}) verwendet ein inkompatibles Protokoll (Server: {1}, Client: {2}).\n\nBitte aktualisieren Sie die Firmware." },
                        { AppLanguage.French, "Le serveur Elrivex cible ({0}) utilise un protocole incompatible (Serveur: {1}, Client: {2}).\n\nVeuillez mettre à jour le micrologiciel." },
                        { AppLanguage.Dutch, "De Elrivex-doelserver ({0}) gebruikt een incompatibel protocol (Server: {1}, Client: {2}).\n\nWerk de firmware bij." },
                        { AppLanguage.Russian, "Целевой сервер Elrivex ({0}) использует несовместимый протокол (Сервер: {1}, Клиент: {2}).\n\nПожалуйста, обновите прошивку сервера." }
                    }
                },
                { "LogServiceVersionUnavailable", new Dictionary<AppLanguage, string>
                    {
                        { AppLanguage.English, "ERROR: Cloud Service version check failed (endpoint unavailable). Connection aborted." },
                        { AppLanguage.Italian, "ERRORE: Verifica della versione del servizio Cloud fallita (endpoint non disponibile). Connessione interrotta." },
                        { AppLanguage.German, "FEHLER: Prüfung der Cloud-Dienstversion fehlgeschlagen. Verbindung abgebrochen." },
                        { AppLanguage.French, "ERREUR: Échec de la vérification de version du service Cloud. Connexion interrompue." },
                        { AppLanguage.Dutch, "FOUT: Cloud Service-versiecontrole mislukt. Verbinding afgebroken." },
                        { AppLanguage.Russian, "ОШИБКА: Ошибка проверки версии облачной службы. Подключение прервано." }
                    }
                },
                { "LogEdgeMissingVersion", new Dictionary<AppLanguage, string>
                    {
                        { AppLanguage.English, "ERROR: Target Elrivex server '{0}' does not report a valid Remote Service version. Connection aborted." },
                        { AppLanguage.Italian, "ERRORE: Il server Elrivex '{0}' non comunica una versione del servizio remoto valida. Connessione interrotta." },
                        { AppLanguage.German, "FEHLER: Elrivex-Zielserver '{0}' meldet keine gültige Remote-Dienstversion. Verbindung abgebrochen." },
                        { AppLanguage.French, "ERREUR: Le serveur Elrivex cible '{0}' ne signale pas de version valide. Connexion interrompue." },
                        { AppLanguage.Dutch, "FOUT: Elrivex-doelserver '{0}' meldt geen geldige Remote Service-versie. Verbinding afgebroken." },
                        { AppLanguage.Russian, "ОШИБКА: Целевой сервер Elrivex '{0}' не сообщает действительную версию. Подключение прервано." }
                    }
                },
                { "LogEdgeProtocolMismatch", new Dictionary<AppLanguage, string>
                    {
                        { AppLanguage.English, "ERROR: Target Elrivex server '{0}' protocol mismatch (Server: {1}, Client: {2}). Connection aborted." },
                        { AppLanguage.Italian, "ERRORE: Incompatibilità protocollo con il server Elrivex '{0}' (Server: {1}, Client: {2}). Connessione interrotta." },
                        { AppLanguage.German, "FEHLER: Protokoll-Inkompatibilität mit Elrivex-Server '{0}' (Server: {1}, Client: {2}). Verbindung abgebrochen." },
                        { AppLanguage.French, "ERREUR: Incompatibilité de protocole avec le serveur Elrivex '{0}' (Serveur: {1}, Client: {2}). Connexion interrompue." },
                        { AppLanguage.Dutch, "FOUT: Protocol-incompatibiliteit met Elrivex-server '{0}' (Server: {1}, Client: {2}). Verbinding afgebroken." },
                        { AppLanguage.Russian, "ОШИБКА: Несовместимость протокола с сервером Elrivex '{0}' (Сервер: {1}, Клиент: {2}). Подключение прервано." }
                    }
                },
                { "LogCloudVersionDetected", new Dictionary<AppLanguage, string>
                    {
                        { AppLanguage.English, "Cloud Service connected: v{0} (Protocol v{1})." },
                        { AppLanguage.Italian, "Servizio Cloud connesso: v{0} (Protocollo v{1})." },
                        { AppLanguage.German, "Cloud-Dienst verbunden: v{0} (Protokoll v{1})." },
                        { AppLanguage.French, "Service Cloud connecté: v{0} (Protocole v{1})." },
                        { AppLanguage.Dutch, "Cloud Service verbonden: v{0} (Protocol v{1})." },
                        { AppLanguage.Russian, "Облачная служба подключена: v{0} (Протокол v{1})." }
                    }
                },
                { "LogCloudVersionUnavailableFallback", new Dictionary<AppLanguage, string>
                    {
                        { AppLanguage.English, "Cloud Service version endpoint not responding, proceeding with baseline protocol v1.0..." },
                        { AppLanguage.Italian, "Endpoint versione del servizio Cloud non raggiungibile, proseguimento con protocollo baseline v1.0..." },
                        { AppLanguage.German, "Cloud-Dienstversionsendpunkt nicht erreichbar, Basisprotokoll v1.0 wird verwendet..." },
                        { AppLanguage.French, "Point de terminaison du service Cloud inaccessible, utilisation du protocole v1.0..." },
                        { AppLanguage.Dutch, "Cloud Service-versie-eindpunt niet bereikbaar, doorgaan met basisprotocol v1.0..." },
                        { AppLanguage.Russian, "Конечная точка версии облачной службы недоступна, используется базовый протокол v1.0..." }
                    }
                },
                { "LogEdgeVersionDetected", new Dictionary<AppLanguage, string>
                    {
                        { AppLanguage.English, "Target Elrivex server '{0}': v{1} (Protocol v{2})." },
                        { AppLanguage.Italian, "Server Elrivex '{0}': v{1} (Protocollo v{2})." },
                        { AppLanguage.German, "Elrivex-Zielserver '{0}': v{1} (Protokoll v{2})." },
                        { AppLanguage.French, "Serveur Elrivex cible '{0}': v{1} (Protocole v{2})." },
                        { AppLanguage.Dutch, "Elrivex-doelserver '{0}': v{1} (Protocol v{2})." },
                        { AppLanguage.Russian, "Целевой сервер Elrivex '{0}': v{1} (Протокол v{2})." }
                    }
                },
                { "LogEdgeLegacyDetected", new Dictionary<AppLanguage, string>
                    {
                        { AppLanguage.English, "Target Elrivex server '{0}': Legacy firmware (Protocol v1.0 compatible)." },
                        { AppLanguage.Italian, "Server Elrivex '{0}': Firmware legacy (compatibile con Protocollo v1.0)." },
                        { AppLanguage.German, "Elrivex-Zielserver '{0}': Legacy-Firmware (Protokoll v1.0 kompatibel)." },
                        { AppLanguage.French, "Serveur Elrivex cible '{0}': Micrologiciel hérité (compatible Protocole v1.0)." },
                        { AppLanguage.Dutch, "Elrivex-doelserver '{0}': Legacy-firmware (compatibel met Protocol v1.0)." },
                        { AppLanguage.Russian, "Целевой сервер Elrivex '{0}': Устаревшая прошивка (совместима с Протоколом v1.0)." }
                    }
                }
            };

        /// <summary>
        /// Resolves a key in three steps: the translation for the current language, then the
        /// English text, then the key string itself. Example: with German active,
        /// Get("StatusConnected") returns "VERBUNDEN"; with a language the entry does not list it
        /// returns "CONNECTED"; Get("NoSuchKey") returns "NoSuchKey", which makes missing entries
        /// visible in the UI instead of crashing. Placeholders in the result are left as they are.
        /// </summary>
        public static string Get(string key)
        {
            // Dictionary.TryGetValue throws ArgumentNullException for a null key, so this early
            // exit turns null into an empty string; an empty key is treated the same way, so
            // neither case reaches the key-echo fallback at the end.
            if (string.IsNullOrEmpty(key)) return string.Empty;

            // The language is read once into a local, so both the primary lookup and the decision
            // to fall back use the same value even if the current language changes while this call
            // runs.
            AppLanguage lang = LanguageManager.CurrentLanguage;

            // Because the outer dictionary ignores case, this succeeds for any casing of a defined
            // key; a miss skips both language lookups and goes straight to returning the key.
            if (_dict.TryGetValue(key, out Dictionary<AppLanguage, string> translations))
            {
                // A translation is chosen only when the entry explicitly lists the current
                // language; nothing here infers a related language or a regional variant.
                if (translations.TryGetValue(lang, out string text))
                {
                    // The stored text is returned as is, including any emoji, trailing dots,
                    // newline sequences or unfilled {n} placeholders it contains.
                    return text;
                }

                // Fallback to English
                if (translations.TryGetValue(AppLanguage.English, out string fallback))
                {
                    // Reached when the entry exists but has no text for the active language;
                    // English is the single fallback, so an entry lacking both the active language
                    // and English continues to the key echo below.
                    return fallback;
                }
            }

            // Returned for an unknown key or for an entry with neither the active language nor
            // English, so callers always receive a non-null string for a non-empty key.
            return key;
        }

        /// <summary>
        /// Looks up the template through Get and fills its numbered placeholders with args.
        /// Example: with English active, Format("TrayConnected", "Plant A") gives "Connected to
        /// Plant A" and Format("LogWaitingForServerProgress", 5, 30) gives "Waiting for server to
        /// join VPN session (5s/30s)...". Extra arguments beyond the highest index are ignored by
        /// string.Format; too few arguments trigger the fallback below. An unknown key yields the
        /// key itself, since it contains no braces to fill.
        /// </summary>
        public static string Format(string key, params object[] args)
        {
            // All the language selection and fallback rules of Get apply before formatting, so the
            // placeholder layout is that of the chosen translation; translations may place {0} in
            // a different spot, for example LogFoundServers in Russian puts the count at the end.
            string template = Get(key);
            // string.Format throws FormatException when the template refers to an index beyond the
            // supplied arguments or contains an unescaped brace, and throws ArgumentNullException
            // when args itself is null, as with Format(key, null).
            try
            {
                // Formatting uses the current culture for numbers and dates passed as arguments,
                // since no IFormatProvider is given.
                return string.Format(template, args);
            }
            catch
            {
                // On any exception the raw template is returned with its placeholders unfilled.
                // Example: Format("LogWaitingForServerProgress", 5) supplies only index 0, the
                // template also needs {1}, string.Format throws, and the user sees "({0}s/{1}s)"
                // literally; the call itself never fails.
                return template;
            }
        }

        // Convenience properties for common labels
        public static string AppTitle => Get("AppTitle");
        /// <summary>
        /// The text begins with a person emoji in each of the six translations, so the label must
        /// leave room for that glyph; LoggedInAs uses the same emoji but needs a name and has no
        /// shortcut, so it is reached through Format("LoggedInAs", name).
        /// </summary>
        public static string NotLoggedIn => Get("NotLoggedIn");
        /// <summary>
        /// The square brackets are part of the stored text in every listed translation, so a
        /// control showing this value must not add its own brackets. The Italian text, minus
        /// brackets, matches the Italian Disconnect button text, so the two are told apart by key,
        /// not by output.
        /// </summary>
        public static string LogOut => Get("LogOut");
        /// <summary>
        /// One sentence with no placeholders or line breaks; the German and French texts are
        /// noticeably longer than the English one, so the hosting label has to wrap rather than
        /// assume the English width.
        /// </summary>
        public static string LoginPrompt => Get("LoginPrompt");
        /// <summary>
        /// The English text is six characters but the French one is twelve, so a fixed-width button
        /// sized for English would clip other translations.
        /// </summary>
        public static string LogIn => Get("LogIn");
        /// <summary>
        /// Each translation ends in three dots and takes no argument, so it can be assigned
        /// directly without Format.
        /// </summary>
        public static string WaitingInBrowser => Get("WaitingInBrowser");
        /// <summary>
        /// The uppercase form is stored in the table and not produced by any transformation here,
        /// so a new translation has to be written in capitals to match the other status headlines.
        /// </summary>
        public static string StatusDisconnected => Get("StatusDisconnected");
        /// <summary>
        /// Sentence case, unlike the uppercase headline keys such as StatusDisconnected, so the
        /// casing of the two status lines comes from the table, not from styling code.
        /// </summary>
        public static string StatusReadyToConnect => Get("StatusReadyToConnect");
        /// <summary>
        /// The German text is more than twice the length of the English one, which is the widest
        /// case a status headline control must accommodate.
        /// </summary>
        public static string StatusConnecting => Get("StatusConnecting");
        /// <summary>
        /// Close to LogEstablishingConnection in wording but a separate entry with different texts,
        /// so changing one does not change the other.
        /// </summary>
        public static string StatusEstablishingTunnel => Get("StatusEstablishingTunnel");
        /// <summary>
        /// Uppercase headline with no placeholder; the server-specific text TrayConnected needs a
        /// server argument and therefore has no shortcut here, only Format("TrayConnected", name).
        /// </summary>
        public static string StatusConnected => Get("StatusConnected");
        /// <summary>
        /// Sentence-case detail line with no placeholder, readable as is through this property.
        /// </summary>
        public static string StatusTunnelActive => Get("StatusTunnelActive");
        /// <summary>
        /// The German text contains a non-ASCII character, so any consumer writing it to a log or
        /// file must use an encoding that keeps it.
        /// </summary>
        public static string StatusDisconnecting => Get("StatusDisconnecting");
        /// <summary>
        /// Its English text is the same as LogClosingConnection, but the Italian texts differ, so
        /// the two keys are not interchangeable and comparing returned strings to detect a state
        /// would be unreliable.
        /// </summary>
        public static string StatusClosingConnection => Get("StatusClosingConnection");
        /// <summary>
        /// Uppercase headline; the detailed message LogErrorGeneric takes an argument and is
        /// reached only through Format("LogErrorGeneric", detail).
        /// </summary>
        public static string StatusError => Get("StatusError");
        /// <summary>
        /// Plain sentence-case text with no argument, fetched again on each access so it follows
        /// the current language.
        /// </summary>
        public static string StatusConnectionError => Get("StatusConnectionError");
        /// <summary>
        /// Uppercase headline, stored in capitals for each translation including the accented
        /// French and German ones.
        /// </summary>
        public static string StatusRestricted => Get("StatusRestricted");
        /// <summary>
        /// The slash separator with surrounding spaces is part of every translation, so a tight
        /// layout may break the line at that point.
        /// </summary>
        public static string StatusServiceRestricted => Get("StatusServiceRestricted");
        /// <summary>
        /// Stored uppercase with a trailing colon; the French text has no space before the colon,
        /// so punctuation spacing follows the table, not any locale rule.
        /// </summary>
        public static string AuthorizedServers => Get("AuthorizedServers");
        /// <summary>
        /// The German and Dutch texts are identical, which is fine because each language is looked
        /// up separately.
        /// </summary>
        public static string Connect => Get("Connect");
        /// <summary>
        /// The Italian text equals the Italian LogOut text without its brackets, so code must
        /// decide by key, not by comparing displayed strings.
        /// </summary>
        public static string Disconnect => Get("Disconnect");
        /// <summary>
        /// The Russian text keeps the English phrase "cloud lease" inside its parentheses, so the
        /// term appears untranslated in that language on purpose of the data as stored.
        /// </summary>
        public static string DirectConnect => Get("DirectConnect");
        /// <summary>
        /// A single long sentence with an internal colon and no line break, so wrapping is left to
        /// the tooltip control.
        /// </summary>
        public static string DirectConnectTooltip => Get("DirectConnectTooltip");
        /// <summary>
        /// Uppercase with a trailing colon, unlike ServerIpLan, which uses mixed case; the two keys
        /// hold distinct texts for distinct labels.
        /// </summary>
        public static string ServerIp => Get("ServerIp");
        /// <summary>
        /// Mixed case with "(LAN)" kept untranslated in all six listed texts.
        /// </summary>
        public static string ServerIpLan => Get("ServerIpLan");
        /// <summary>
        /// Uppercase with a trailing colon, matching the style of ServerIp so the two captions line
        /// up.
        /// </summary>
        public static string ClientIp => Get("ClientIp");
        /// <summary>
        /// The Italian text is just "LOG:" and the Russian one a single word, so caption widths
        /// differ widely between languages.
        /// </summary>
        public static string LogsCaption => Get("LogsCaption");
        /// <summary>
        /// Plain tooltip text with no placeholder, read again on each access.
        /// </summary>
        public static string RefreshTooltip => Get("RefreshTooltip");
        /// <summary>
        /// The Russian text is identical to the Russian FavDlgTitle, another case where two keys
        /// produce the same output in one language.
        /// </summary>
        public static string FavoriteTooltip => Get("FavoriteTooltip");
        /// <summary>
        /// The copy confirmation that follows a click, CopiedToClipboard, needs the copied value
        /// and has no shortcut, so it must go through Format("CopiedToClipboard", value).
        /// </summary>
        public static string CopyServerIpTooltip => Get("CopyServerIpTooltip");
        /// <summary>
        /// Same shape as CopyServerIpTooltip; LogCopiedToClipboard for the log takes two arguments,
        /// {0} and {1}, and is reached only through Format.
        /// </summary>
        public static string CopyClientIpTooltip => Get("CopyClientIpTooltip");
        /// <summary>
        /// Starts with the application name and a dash in each translation; the connecting and
        /// connected tray texts need a server name and are only reachable through
        /// Format("TrayConnecting", name) and Format("TrayConnected", name).
        /// </summary>
        public static string TrayDisconnected => Get("TrayDisconnected");
        /// <summary>
        /// Plain text with no argument; TrayDisconnecting, a related tray text, has no shortcut
        /// property and is reached through Get("TrayDisconnecting").
        /// </summary>
        public static string TrayNoServers => Get("TrayNoServers");
        /// <summary>
        /// Label text for an option; the property returns only the caption, and whatever the option
        /// controls is decided elsewhere.
        /// </summary>
        public static string TrayCloseOnTray => Get("TrayCloseOnTray");
        /// <summary>
        /// Single-word label in each listed translation, read anew on every access.
        /// </summary>
        public static string TrayExit => Get("TrayExit");
        /// <summary>
        /// One sentence with no placeholder, usable directly as balloon body text.
        /// </summary>
        public static string TrayBalloonText => Get("TrayBalloonText");
        /// <summary>
        /// Keeps the same proper name untranslated in all six texts and takes no argument.
        /// </summary>
        public static string ConfiguratorClosedWarn => Get("ConfiguratorClosedWarn");
        /// <summary>
        /// Short notice with no placeholder; like ConfiguratorClosedWarn it names the same
        /// untranslated proper name.
        /// </summary>
        public static string ConfiguratorOpenedNotice => Get("ConfiguratorOpenedNotice");
        /// <summary>
        /// Contains one "\n" that splits the statement from the question, so a message box shows it
        /// on two lines.
        /// </summary>
        public static string ExitConfirmActiveConn => Get("ExitConfirmActiveConn");
        /// <summary>
        /// The Russian text is identical to the Russian ConfirmLogoutTitle, so the two dialogs look
        /// the same in that language and must be told apart by the code that opens them.
        /// </summary>
        public static string ConfirmExitTitle => Get("ConfirmExitTitle");
        /// <summary>
        /// Unlike ExitConfirmActiveConn, this text has no line break, so it shows as one wrapped
        /// paragraph.
        /// </summary>
        public static string LogoutConfirmActiveConn => Get("LogoutConfirmActiveConn");
        /// <summary>
        /// Dialog caption with no placeholder; see ConfirmExitTitle for the shared Russian text.
        /// </summary>
        public static string ConfirmLogoutTitle => Get("ConfirmLogoutTitle");
        /// <summary>
        /// One sentence with no argument, shown as is.
        /// </summary>
        public static string SelectServerFirst => Get("SelectServerFirst");
        /// <summary>
        /// Generic dialog caption with no argument, read again on each access.
        /// </summary>
        public static string NoticeTitle => Get("NoticeTitle");
        /// <summary>
        /// One sentence with no placeholder; pairs with AuthRequiredTitle as message and caption.
        /// </summary>
        public static string AuthRequiredMsg => Get("AuthRequiredMsg");
        /// <summary>
        /// Caption text only, no argument.
        /// </summary>
        public static string AuthRequiredTitle => Get("AuthRequiredTitle");
        /// <summary>
        /// One sentence with no argument; pairs with MissingServerTitle.
        /// </summary>
        public static string MissingServerMsg => Get("MissingServerMsg");
        /// <summary>
        /// Caption text only; the Italian and Russian texts read as "not selected" rather than
        /// "missing", as stored.
        /// </summary>
        public static string MissingServerTitle => Get("MissingServerTitle");
        /// <summary>
        /// Three paragraphs separated by "\n\n" in each listed translation, so a message box
        /// renders blank lines between them.
        /// </summary>
        public static string ServiceRestrictedMsg => Get("ServiceRestrictedMsg");
        /// <summary>
        /// Caption text only, no argument.
        /// </summary>
        public static string ServiceRestrictedTitle => Get("ServiceRestrictedTitle");
        /// <summary>
        /// Contains one "\n" before the closing question, like ExitConfirmActiveConn, so it shows
        /// on two lines.
        /// </summary>
        public static string CloseWarnActiveVpn => Get("CloseWarnActiveVpn");
        /// <summary>
        /// Dialog title with no argument; the Russian text also appears as the Russian
        /// FavoriteTooltip.
        /// </summary>
        public static string FavDlgTitle => Get("FavDlgTitle");
        /// <summary>
        /// Header for adding; FavDlgEditHeader is the alternative header, and the serial line
        /// FavDlgSerial has no shortcut and needs Format("FavDlgSerial", serial).
        /// </summary>
        public static string FavDlgAddHeader => Get("FavDlgAddHeader");
        /// <summary>
        /// Header for editing, the counterpart of FavDlgAddHeader; neither takes an argument.
        /// </summary>
        public static string FavDlgEditHeader => Get("FavDlgEditHeader");
        /// <summary>
        /// Ends with a colon in every listed translation, so it reads as a field caption.
        /// </summary>
        public static string FavDlgPrompt => Get("FavDlgPrompt");
        /// <summary>
        /// Button text with no argument, read on each access.
        /// </summary>
        public static string Save => Get("Save");
        /// <summary>
        /// Button text with no argument, read on each access.
        /// </summary>
        public static string Cancel => Get("Cancel");
        /// <summary>
        /// Button text; the French text is also the first word of the French RemoveFromRecents.
        /// </summary>
        public static string Remove => Get("Remove");
        /// <summary>
        /// Dialog title that includes the application name in each translation.
        /// </summary>
        public static string SetupDlgTitle => Get("SetupDlgTitle");
        /// <summary>
        /// Each translation names the install button by that language's Install text, for example
        /// "Installa" in Italian and "Installieren" in German, so changing an Install translation
        /// should be matched here or the prompt will name a button that does not exist.
        /// </summary>
        public static string SetupPrompt => Get("SetupPrompt");
        /// <summary>
        /// Ends with three dots and takes no argument.
        /// </summary>
        public static string SetupInProgress => Get("SetupInProgress");
        /// <summary>
        /// The French text puts a space before the exclamation mark, as stored; no argument.
        /// </summary>
        public static string SetupSuccess => Get("SetupSuccess");
        /// <summary>
        /// Short generic failure text; the detailed variants SetupInstallerMissing,
        /// SetupErrorGeneric and SetupNotCompletedExitCode each take one argument and have no
        /// shortcut, so they must go through Format.
        /// </summary>
        public static string SetupFailed => Get("SetupFailed");
        /// <summary>
        /// One sentence that keeps the abbreviation UAC in every listed translation; no argument.
        /// </summary>
        public static string SetupCancelledUac => Get("SetupCancelledUac");
        /// <summary>
        /// Button text referenced word for word inside SetupPrompt in each language.
        /// </summary>
        public static string Install => Get("Install");
        /// <summary>
        /// The same two letters in all six translations, yet still looked up so that the fallback
        /// rules apply uniformly.
        /// </summary>
        public static string OK => Get("OK");
        /// <summary>
        /// Two sentences with no argument; the logged-in counterpart LogLoggedInAs takes the
        /// account name and is reached through Format("LogLoggedInAs", name).
        /// </summary>
        public static string LogNoActiveSession => Get("LogNoActiveSession");
        /// <summary>
        /// Ends with three dots; the success message LogLoginSuccess takes one argument and has no
        /// shortcut, so it needs Format("LogLoginSuccess", name).
        /// </summary>
        public static string LogOpeningLoginPage => Get("LogOpeningLoginPage");
        /// <summary>
        /// One text covers both cancellation and failure, so the log line does not say which one
        /// happened.
        /// </summary>
        public static string LogLoginFailed => Get("LogLoginFailed");
        /// <summary>
        /// Plain sentence with no argument.
        /// </summary>
        public static string LogLoggedOut => Get("LogLoggedOut");
        /// <summary>
        /// Ends with three dots; the count that follows, LogFoundServers, needs
        /// Format("LogFoundServers", count), and the English text hedges the plural with "(s)", so
        /// a count of 1 reads "Found 1 authorized server(s).".
        /// </summary>
        public static string LogRetrievingServers => Get("LogRetrievingServers");
        /// <summary>
        /// Like LogLoginFailed, one text covers both cancellation and failure.
        /// </summary>
        public static string LogNetworkSetupCancelled => Get("LogNetworkSetupCancelled");
        /// <summary>
        /// Ends with three dots and takes no argument.
        /// </summary>
        public static string LogTestingReachability => Get("LogTestingReachability");
        /// <summary>
        /// The localized "ERROR:" prefix is part of the stored text, so a log writer should not add
        /// its own prefix or it will appear twice.
        /// </summary>
        public static string LogServiceUnreachableRestricted => Get("LogServiceUnreachableRestricted");
        /// <summary>
        /// Also carries its own "ERROR:" prefix in each translation.
        /// </summary>
        public static string LogNoInternet => Get("LogNoInternet");
        /// <summary>
        /// Ends with three dots and takes no argument.
        /// </summary>
        public static string LogCheckingServerStatus => Get("LogCheckingServerStatus");
        /// <summary>
        /// Ends with three dots and takes no argument.
        /// </summary>
        public static string LogRequestingTunnelAccess => Get("LogRequestingTunnelAccess");
        /// <summary>
        /// Carries an uppercase "WARNING:" prefix, while LogLeaseRenewalFailedHeartbeat uses
        /// mixed-case "Warning:", so the two warnings look different in the log as stored.
        /// </summary>
        public static string LogTunnelRenewalWarn => Get("LogTunnelRenewalWarn");
        /// <summary>
        /// Ends with three dots and takes no argument.
        /// </summary>
        public static string LogLoadingCredentials => Get("LogLoadingCredentials");
        /// <summary>
        /// Wording differs from StatusEstablishingTunnel even though both describe setup, and they
        /// are separate entries.
        /// </summary>
        public static string LogEstablishingConnection => Get("LogEstablishingConnection");
        /// <summary>
        /// Ends with three dots; the progress variant with seconds is LogWaitingForServerProgress,
        /// which needs two arguments.
        /// </summary>
        public static string LogWaitingForConnection => Get("LogWaitingForConnection");
        /// <summary>
        /// Short sentence ending in a period, no argument.
        /// </summary>
        public static string LogExtendedMode => Get("LogExtendedMode");
        /// <summary>
        /// Ends with three dots and takes no argument.
        /// </summary>
        public static string LogVerifyingServer => Get("LogVerifyingServer");
        /// <summary>
        /// Short sentence ending in a period, the counterpart text to LogExtendedMode.
        /// </summary>
        public static string LogDirectMode => Get("LogDirectMode");
        /// <summary>
        /// The word "Heartbeat" is kept untranslated in every listed translation, including
        /// Russian.
        /// </summary>
        public static string LogHeartbeatDisabled => Get("LogHeartbeatDisabled");
        /// <summary>
        /// Plain sentence with no argument.
        /// </summary>
        public static string LogConnectionEstablished => Get("LogConnectionEstablished");
        /// <summary>
        /// Shares its English text with StatusClosingConnection but has its own, different Italian
        /// text.
        /// </summary>
        public static string LogClosingConnection => Get("LogClosingConnection");
        /// <summary>
        /// Plain text; the error variant LogErrorDisconnect takes the error detail and must go
        /// through Format("LogErrorDisconnect", detail).
        /// </summary>
        public static string LogDisconnected => Get("LogDisconnected");
        /// <summary>
        /// One sentence whose colon separates the failure from the reason; pairs with
        /// EdgeOfflineErrorTitle.
        /// </summary>
        public static string EdgeOfflineErrorMsg => Get("EdgeOfflineErrorMsg");
        /// <summary>
        /// Caption text only, no argument.
        /// </summary>
        public static string EdgeOfflineErrorTitle => Get("EdgeOfflineErrorTitle");
        /// <summary>
        /// One sentence with a colon separator and no argument; pairs with
        /// EdgeJoinTimeoutErrorTitle.
        /// </summary>
        public static string EdgeJoinTimeoutErrorMsg => Get("EdgeJoinTimeoutErrorMsg");
        /// <summary>
        /// Caption text only, no argument.
        /// </summary>
        public static string EdgeJoinTimeoutErrorTitle => Get("EdgeJoinTimeoutErrorTitle");
        /// <summary>
        /// Log counterpart of EdgeOfflineErrorMsg, with its own "ERROR:" prefix in the text.
        /// </summary>
        public static string LogEdgeOfflineError => Get("LogEdgeOfflineError");
        /// <summary>
        /// Log counterpart of EdgeJoinTimeoutErrorMsg, also carrying its own "ERROR:" prefix.
        /// </summary>
        public static string LogEdgeJoinTimeoutError => Get("LogEdgeJoinTimeoutError");
        /// <summary>
        /// Returns the raw template with {0} and {1}, so assigning it directly shows the braces;
        /// Format("LogWaitingForServerProgress", 10, 30) gives "(10s/30s)" in English, and the
        /// Russian text uses a Cyrillic unit letter after each number.
        /// </summary>
        public static string LogWaitingForServerProgress => Get("LogWaitingForServerProgress");
        /// <summary>
        /// Ends with three dots and takes no argument.
        /// </summary>
        public static string LogRetryingServerPush => Get("LogRetryingServerPush");
        /// <summary>
        /// Mixed-case "Warning:" prefix stored in the text, unlike the uppercase prefix of
        /// LogTunnelRenewalWarn.
        /// </summary>
        public static string LogLeaseRenewalFailedHeartbeat => Get("LogLeaseRenewalFailedHeartbeat");
        /// <summary>
        /// Begins with a shield emoji in every listed translation, so the label needs room for that
        /// glyph.
        /// </summary>
        public static string SuperUserActive => Get("SuperUserActive");
        /// <summary>
        /// Plain sentence with no argument.
        /// </summary>
        public static string LogSuperUserActive => Get("LogSuperUserActive");
        /// <summary>
        /// Menu text with no argument.
        /// </summary>
        public static string ClearLogs => Get("ClearLogs");
        /// <summary>
        /// The key says "CopyLogs" but the English text is only "Copy", so the displayed word is
        /// generic.
        /// </summary>
        public static string CopyLogs => Get("CopyLogs");
        /// <summary>
        /// Menu text with no argument.
        /// </summary>
        public static string SelectAllLogs => Get("SelectAllLogs");
        /// <summary>
        /// Menu text with no argument; the German text is much longer than the English one.
        /// </summary>
        public static string ClearRecentHistory => Get("ClearRecentHistory");
        /// <summary>
        /// Menu text with no argument.
        /// </summary>
        public static string RemoveFromRecents => Get("RemoveFromRecents");
        /// <summary>
        /// Ends with three dots and takes no argument.
        /// </summary>
        public static string LogCheckingCompatibility => Get("LogCheckingCompatibility");
        /// <summary>
        /// Raw template with {0} for the server protocol and {1} for the client protocol; for
        /// example Format("LogProtocolMismatch", "2.0", "1.0") yields "(Server: 2.0, Client: 1.0)"
        /// in English.
        /// </summary>
        public static string LogProtocolMismatch => Get("LogProtocolMismatch");
        /// <summary>
        /// Most translations put a literal "v" before {0} and {1}, so passing "v2.1" would show
        /// "vv2.1"; callers should pass bare numbers. The Russian text has no "v" and uses its own
        /// wording around the numbers.
        /// </summary>
        public static string LogClientOutdated => Get("LogClientOutdated");
        /// <summary>
        /// Caption text only, no argument.
        /// </summary>
        public static string ProtocolMismatchTitle => Get("ProtocolMismatchTitle");
        /// <summary>
        /// Raw template with {0} for the remote protocol and {1} for the supported one, plus a
        /// blank line from "\n\n" before the closing instruction.
        /// </summary>
        public static string ProtocolMismatchMsg => Get("ProtocolMismatchMsg");
        /// <summary>
        /// Caption text only, no argument.
        /// </summary>
        public static string ClientOutdatedTitle => Get("ClientOutdatedTitle");
        /// <summary>
        /// Raw template with {0} for the required version and {1} for the current one, split into
        /// two paragraphs by "\n\n".
        /// </summary>
        public static string ClientOutdatedMsg => Get("ClientOutdatedMsg");
        /// <summary>
        /// Caption text only, no argument.
        /// </summary>
        public static string ServiceVersionUnavailableTitle => Get("ServiceVersionUnavailableTitle");
        /// <summary>
        /// Two paragraphs split by "\n\n"; the English and Italian texts add a parenthetical
        /// explanation that the other four translations leave out.
        /// </summary>
        public static string ServiceVersionUnavailableMsg => Get("ServiceVersionUnavailableMsg");
        /// <summary>
        /// Caption used by both edge version messages below, neither of which shares its own title
        /// key.
        /// </summary>
        public static string EdgeVersionMismatchTitle => Get("EdgeVersionMismatchTitle");
        /// <summary>
        /// Raw template with {0} for the server name; only the English and Italian texts mention
        /// the missing version file, and each has two paragraphs split by "\n\n".
        /// </summary>
        public static string EdgeMissingVersionMsg => Get("EdgeMissingVersionMsg");
        /// <summary>
        /// Raw template with three placeholders: {0} server name, {1} server protocol, {2} client
        /// protocol; supplying only two arguments makes Format return the unfilled template.
        /// </summary>
        public static string EdgeProtocolMismatchMsg => Get("EdgeProtocolMismatchMsg");
        /// <summary>
        /// Carries its own "ERROR:" prefix and takes no argument.
        /// </summary>
        public static string LogServiceVersionUnavailable => Get("LogServiceVersionUnavailable");
        /// <summary>
        /// Raw template where {0} sits inside single quotes in every listed translation, so the
        /// caller passes the name without quotes.
        /// </summary>
        public static string LogEdgeMissingVersion => Get("LogEdgeMissingVersion");
        /// <summary>
        /// Raw template with {0} quoted server name, {1} server protocol and {2} client protocol,
        /// in the same order as EdgeProtocolMismatchMsg.
        /// </summary>
        public static string LogEdgeProtocolMismatch => Get("LogEdgeProtocolMismatch");
        /// <summary>
        /// Raw template with "v" already before both placeholders, so
        /// Format("LogCloudVersionDetected", "1.4", "1.0") gives "v1.4 (Protocol v1.0)" in English.
        /// </summary>
        public static string LogCloudVersionDetected => Get("LogCloudVersionDetected");
        /// <summary>
        /// The baseline protocol number "v1.0" is written into each translation rather than
        /// supplied as an argument, so changing that baseline means editing all six texts.
        /// </summary>
        public static string LogCloudVersionUnavailableFallback => Get("LogCloudVersionUnavailableFallback");
        /// <summary>
        /// Raw template with three placeholders: {0} quoted server name, {1} version and {2}
        /// protocol, each version already prefixed with "v".
        /// </summary>
        public static string LogEdgeVersionDetected => Get("LogEdgeVersionDetected");
        /// <summary>
        /// Takes only {0}, the quoted server name; like LogCloudVersionUnavailableFallback it has
        /// "v1.0" written into each translation.
        /// </summary>
        public static string LogEdgeLegacyDetected => Get("LogEdgeLegacyDetected");
    }
}
