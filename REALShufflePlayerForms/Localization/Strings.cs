/*
 * Supplies the app's user-visible texts in six languages and picks one at read time from the
 * shared static CurrentLanguage field. Each read-only property runs its own switch on that field
 * and returns a verbatim string literal, so nothing is cached and no resource lookup or culture
 * object is involved. Some texts are composite-format templates with {0} or {1} that have to go
 * through string.Format. Others are prefixes that end in a colon, and often a space, for a value
 * the caller appends. The Localizable(false) attribute on the class is the only use of
 * System.ComponentModel here; it marks the class as not to be localized by design-time tools.
 */
using System.ComponentModel;

namespace REALShufflePlayer.Forms.Localization
{
    /// <summary>
    /// Sets the current language and gets strings for that language
    /// </summary>
    [Localizable(false)]
    public static class Strings
    {
        /// <summary>
        /// Read by every getter below on each access, so a change takes effect at the next property
        /// read; text already placed on screen keeps the old language until it is read again.
        /// </summary>
        public static TranslateLanguage CurrentLanguage;

        /// <summary>
        /// Every property follows one pattern: a switch over CurrentLanguage with one case per
        /// language and a default that repeats the English text, so an enum value with no case of
        /// its own falls back to English.
        /// </summary>
        public static string Accent_Text
        {
            get
            {
                // No case falls through: each one returns at once. A new language therefore needs
                // one more case, with its own return, here and in each property below. An enum
                // value cast from an undefined number also lands on default.
                switch (CurrentLanguage)
                {
                    case TranslateLanguage.English: return @"Accent Color:";
                    case TranslateLanguage.German: return @"Akzentfarbe:";
                    case TranslateLanguage.Turkish: return @"Renk:";
                    case TranslateLanguage.Spanish: return @"Color:";
                    // The French text uses a typographic apostrophe rather than the ASCII one, and
                    // puts a space before the colon as French typography does, so a search for the
                    // ASCII apostrophe will not find this text.
                    case TranslateLanguage.French: return @"Couleur de l’application :";
                    case TranslateLanguage.Italian: return @"Colore d'accento:";
                    default: return @"Accent Color:";
                }
            }
        }

        /// <summary>
        /// Plain label with no placeholder, so it can be shown without string.Format. The French
        /// text keeps a space before its colon, as most French labels in this class do.
        /// </summary>
        public static string Actions_Text
        {
            get
            {
                switch (CurrentLanguage)
                {
                    case TranslateLanguage.English: return @"Actions:";
                    case TranslateLanguage.German: return @"Aktionen:";
                    case TranslateLanguage.Turkish: return @"Eylemler:";
                    case TranslateLanguage.Spanish: return @"Acciones:";
                    case TranslateLanguage.French: return @"Actions :";
                    case TranslateLanguage.Italian: return @"Azioni";
                    default: return @"Actions:";
                }
            }
        }

        /// <summary>
        /// Button caption with no placeholder for a service name, so the same text is returned
        /// however many services there are, and it needs no formatting step.
        /// </summary>
        public static string LogoutButton_Content
        {
            get
            {
                switch (CurrentLanguage)
                {
                    case TranslateLanguage.English: return @"Logout from all services";
                    case TranslateLanguage.German: return @"Ausloggen von allen Diensten";
                    case TranslateLanguage.Turkish: return @"Tüm servislerden çıkış yapın";
                    case TranslateLanguage.Spanish: return @"Desconexión de todos los servicios";
                    case TranslateLanguage.French: return @"Déconnexion de tous les services";
                    case TranslateLanguage.Italian: return @"Logout da tutti i servizi";
                    default: return @"Logout from all services";
                }
            }
        }

        /// <summary>
        /// Tooltip text with no trailing punctuation in any of the seven branches, unlike the
        /// sentence-style tooltips further down that end in a full stop.
        /// </summary>
        public static string AddBox_ToolTipService_ToolTip
        {
            get
            {
                switch (CurrentLanguage)
                {
                    case TranslateLanguage.English: return @"Add songs";
                    case TranslateLanguage.German: return @"Lieder hinzufügen";
                    case TranslateLanguage.Turkish: return @"Şarkı ekle";
                    case TranslateLanguage.Spanish: return @"Añadir canciones";
                    case TranslateLanguage.French: return @"Ajouter des chansons";
                    case TranslateLanguage.Italian: return @"Aggiungi brani";
                    default: return @"Add songs";
                }
            }
        }

        /// <summary>
        /// Returns, branch by branch, the same text as AlbumRadioButton_Content. The two are
        /// separate literals, so a wording change made in one does not reach the other.
        /// </summary>
        public static string Album_Text
        {
            get
            {
                switch (CurrentLanguage)
                {
                    case TranslateLanguage.English: return @"Album";
                    case TranslateLanguage.German: return @"Album";
                    case TranslateLanguage.Turkish: return @"Albüm";
                    case TranslateLanguage.Spanish: return @"Álbum";
                    case TranslateLanguage.French: return @"Album";
                    case TranslateLanguage.Italian: return @"Album";
                    default: return @"Album";
                }
            }
        }

        /// <summary>
        /// German, French and Italian share the English word here, so only the Turkish and Spanish
        /// cases differ. Those two contain non-ASCII letters, which need the source file saved in
        /// an encoding that keeps them.
        /// </summary>
        public static string AlbumRadioButton_Content
        {
            get
            {
                switch (CurrentLanguage)
                {
                    case TranslateLanguage.English: return @"Album";
                    case TranslateLanguage.German: return @"Album";
                    case TranslateLanguage.Turkish: return @"Albüm";
                    case TranslateLanguage.Spanish: return @"Álbum";
                    case TranslateLanguage.French: return @"Album";
                    case TranslateLanguage.Italian: return @"Album";
                    default: return @"Album";
                }
            }
        }

        /// <summary>
        /// Column label that matches ArtistRadioButton_Content in each of the seven branches.
        /// Nothing links the two, so keep them in step by hand when editing.
        /// </summary>
        public static string Artist_Text
        {
            get
            {
                switch (CurrentLanguage)
                {
                    case TranslateLanguage.English: return @"Artist";
                    case TranslateLanguage.German: return @"Künstler";
                    case TranslateLanguage.Turkish: return @"Sanatçı";
                    case TranslateLanguage.Spanish: return @"Artista";
                    case TranslateLanguage.French: return @"Artiste";
                    case TranslateLanguage.Italian: return @"Artista";
                    default: return @"Artist";
                }
            }
        }

        /// <summary>
        /// Spanish and Italian return the same literal here. They are still separate cases, so
        /// either can be changed without touching the other.
        /// </summary>
        public static string ArtistRadioButton_Content
        {
            get
            {
                switch (CurrentLanguage)
                {
                    case TranslateLanguage.English: return @"Artist";
                    case TranslateLanguage.German: return @"Künstler";
                    case TranslateLanguage.Turkish: return @"Sanatçı";
                    case TranslateLanguage.Spanish: return @"Artista";
                    case TranslateLanguage.French: return @"Artiste";
                    case TranslateLanguage.Italian: return @"Artista";
                    default: return @"Artist";
                }
            }
        }

        /// <summary>
        /// Every branch, default included, returns the same literal, so the result does not depend
        /// on CurrentLanguage at all until a case is given a different text.
        /// </summary>
        public static string Bitrate_Text
        {
            get
            {
                switch (CurrentLanguage)
                {
                    case TranslateLanguage.English: return @"Bitrate";
                    case TranslateLanguage.German: return @"Bitrate";
                    case TranslateLanguage.Turkish: return @"Bitrate";
                    case TranslateLanguage.Spanish: return @"Bitrate";
                    case TranslateLanguage.French: return @"Bitrate";
                    case TranslateLanguage.Italian: return @"Bitrate";
                    default: return @"Bitrate";
                }
            }
        }

        /// <summary>
        /// Like Bitrate_Text, all seven branches return the same text. Each is written as its own
        /// literal, but the runtime interns identical string literals, so they resolve to one
        /// string object.
        /// </summary>
        public static string BitrateRadioButton_Content
        {
            get
            {
                switch (CurrentLanguage)
                {
                    case TranslateLanguage.English: return @"Bitrate";
                    case TranslateLanguage.German: return @"Bitrate";
                    case TranslateLanguage.Turkish: return @"Bitrate";
                    case TranslateLanguage.Spanish: return @"Bitrate";
                    case TranslateLanguage.French: return @"Bitrate";
                    case TranslateLanguage.Italian: return @"Bitrate";
                    default: return @"Bitrate";
                }
            }
        }

        /// <summary>
        /// Shares its colour term with Accent_Text in Turkish and Spanish, where the same word
        /// appears in both properties, so a change of that term should be made in both places.
        /// </summary>
        public static string ChangeColorButton_Content
        {
            get
            {
                switch (CurrentLanguage)
                {
                    case TranslateLanguage.English: return @"Change Color";
                    case TranslateLanguage.German: return @"Farbe wechseln";
                    case TranslateLanguage.Turkish: return @"Renk Değiştir";
                    case TranslateLanguage.Spanish: return @"Cambiar Color";
                    case TranslateLanguage.French: return @"Changer de couleur";
                    case TranslateLanguage.Italian: return @"Cambia colore";
                    default: return @"Change Color";
                }
            }
        }

        /// <summary>
        /// Plain label with no placeholder. Compare Copy_Download_the_selected_songs___0__, which
        /// carries a count and must go through string.Format; this one can be shown as it is.
        /// </summary>
        public static string Copy_Text
        {
            get
            {
                switch (CurrentLanguage)
                {
                    case TranslateLanguage.English: return @"Copy songs";
                    case TranslateLanguage.German: return @"Lieder kopieren";
                    case TranslateLanguage.Turkish: return @"Şarkıları kopyala";
                    case TranslateLanguage.Spanish: return @"Copiar canciones";
                    case TranslateLanguage.French: return @"Copier des chansons";
                    case TranslateLanguage.Italian: return @"Copia brani";
                    default: return @"Copy songs";
                }
            }
        }

        /// <summary>
        /// Identical, branch by branch, to DateRadioButton_Content. French keeps the English
        /// spelling, so only the German, Turkish, Spanish and Italian cases differ from the
        /// default.
        /// </summary>
        public static string Date_Text
        {
            get
            {
                switch (CurrentLanguage)
                {
                    case TranslateLanguage.English: return @"Date";
                    case TranslateLanguage.German: return @"Datum";
                    case TranslateLanguage.Turkish: return @"Tarih";
                    case TranslateLanguage.Spanish: return @"Fecha";
                    case TranslateLanguage.French: return @"Date";
                    case TranslateLanguage.Italian: return @"Data";
                    default: return @"Date";
                }
            }
        }

        /// <summary>
        /// Radio button caption that shares its texts with Date_Text. A new language case has to be
        /// added to both properties, because neither reads the other.
        /// </summary>
        public static string DateRadioButton_Content
        {
            get
            {
                switch (CurrentLanguage)
                {
                    case TranslateLanguage.English: return @"Date";
                    case TranslateLanguage.German: return @"Datum";
                    case TranslateLanguage.Turkish: return @"Tarih";
                    case TranslateLanguage.Spanish: return @"Fecha";
                    case TranslateLanguage.French: return @"Date";
                    case TranslateLanguage.Italian: return @"Data";
                    default: return @"Date";
                }
            }
        }

        /// <summary>
        /// Same texts as Duration_Text further down, in the same order of cases. The two are kept
        /// apart, so any edit has to be made twice.
        /// </summary>
        public static string DurationRadioButton_Content
        {
            get
            {
                switch (CurrentLanguage)
                {
                    case TranslateLanguage.English: return @"Duration";
                    case TranslateLanguage.German: return @"Dauer";
                    case TranslateLanguage.Turkish: return @"Süre";
                    case TranslateLanguage.Spanish: return @"Duración";
                    case TranslateLanguage.French: return @"Durée";
                    case TranslateLanguage.Italian: return @"Durata";
                    default: return @"Duration";
                }
            }
        }

        /// <summary>
        /// Tooltip with no placeholder. Italian uses the loanword playlist, the same term
        /// NewPlaylist and SaveBox_ToolTipService_ToolTip use in Italian, so a change of that term
        /// should be carried to all three.
        /// </summary>
        public static string EditBox_ToolTipService_ToolTip
        {
            get
            {
                switch (CurrentLanguage)
                {
                    case TranslateLanguage.English: return @"Edit playlist";
                    case TranslateLanguage.German: return @"Wiedergabeliste bearbeiten";
                    case TranslateLanguage.Turkish: return @"Çalma listesini düzenle";
                    case TranslateLanguage.Spanish: return @"Editar lista de reproducción";
                    case TranslateLanguage.French: return @"Modifier la liste de lecture";
                    case TranslateLanguage.Italian: return @"Modifica playlist";
                    default: return @"Edit playlist";
                }
            }
        }

        /// <summary>
        /// The slash joins two actions into one tooltip in each language. It is plain literal text
        /// with no placeholder, so no escaping is needed in the verbatim string.
        /// </summary>
        public static string ExportBox_ToolTipService_ToolTip
        {
            get
            {
                switch (CurrentLanguage)
                {
                    case TranslateLanguage.English: return @"Export/Download";
                    case TranslateLanguage.German: return @"Exportieren/Herunterladen";
                    case TranslateLanguage.Turkish: return @"Dışa aktar / Download";
                    case TranslateLanguage.Spanish: return @"Exportar/Descargar";
                    case TranslateLanguage.French: return @"Exporter/Enregistrer";
                    case TranslateLanguage.Italian: return @"Esporta/Scarica";
                    default: return @"Export/Download";
                }
            }
        }

        /// <summary>
        /// Label ending in a colon with no trailing space in any branch, unlike prefixes such as
        /// Played that end in a space; any value placed after it needs its own separator.
        /// </summary>
        public static string HiddenColumns_Text
        {
            get
            {
                switch (CurrentLanguage)
                {
                    case TranslateLanguage.English: return @"Hidden columns:";
                    case TranslateLanguage.German: return @"Ausgeblendete Spalten:";
                    case TranslateLanguage.Turkish: return @"Gizli sütunlar:";
                    case TranslateLanguage.Spanish: return @"Columnas ocultas:";
                    case TranslateLanguage.French: return @"Colonnes cachées :";
                    case TranslateLanguage.Italian: return @"Colonne nascoste:";
                    default: return @"Hidden columns:";
                }
            }
        }

        /// <summary>
        /// German names the sort direction explicitly, which makes its caption 24 characters
        /// against 16 in English, half again as long. A layout sized for the English text needs
        /// room for it.
        /// </summary>
        public static string InvertSortingButton_Content
        {
            get
            {
                switch (CurrentLanguage)
                {
                    case TranslateLanguage.English: return @"Invert direction";
                    case TranslateLanguage.German: return @"Sortierrichtung umkehren";
                    case TranslateLanguage.Turkish: return @"Yönünü ters çevir";
                    case TranslateLanguage.Spanish: return @"Invertir dirección";
                    case TranslateLanguage.French: return @"Inverser le sens";
                    case TranslateLanguage.Italian: return @"Inverti direzione";
                    default: return @"Invert direction";
                }
            }
        }

        /// <summary>
        /// Tooltip with no placeholder. MoveSongTo0 and MoveSongs0To1 are the move texts that name
        /// a target playlist; this one names none.
        /// </summary>
        public static string MoveBox_ToolTipService_ToolTip
        {
            get
            {
                switch (CurrentLanguage)
                {
                    case TranslateLanguage.English: return @"Move to playlist";
                    case TranslateLanguage.German: return @"Zur Wiedergabeliste verschieben";
                    case TranslateLanguage.Turkish: return @"Çalma listesine taşı";
                    case TranslateLanguage.Spanish: return @"Mover a lista de reproducción";
                    case TranslateLanguage.French: return @"Aller à la playlist";
                    case TranslateLanguage.Italian: return @"Passa alla playlist";
                    default: return @"Move to playlist";
                }
            }
        }

        /// <summary>
        /// Caption in the same family as the other ...RadioButton_Content texts. Unlike Album,
        /// Artist, Bitrate, Date, Duration, Path and Title, it has no matching ..._Text column
        /// label.
        /// </summary>
        public static string NoneRadioButton_Content
        {
            get
            {
                switch (CurrentLanguage)
                {
                    case TranslateLanguage.English: return @"None";
                    case TranslateLanguage.German: return @"Keine";
                    case TranslateLanguage.Turkish: return @"Sırasız";
                    case TranslateLanguage.Spanish: return @"Ninguno";
                    case TranslateLanguage.French: return @"Aucun";
                    case TranslateLanguage.Italian: return @"Nessuno";
                    default: return @"None";
                }
            }
        }

        /// <summary>
        /// Column label that pairs with PathRadioButton_Content, which returns the same literal in
        /// each of the seven branches.
        /// </summary>
        public static string Path_Text
        {
            get
            {
                switch (CurrentLanguage)
                {
                    case TranslateLanguage.English: return @"Path";
                    case TranslateLanguage.German: return @"Pfad";
                    case TranslateLanguage.Turkish: return @"Yol";
                    case TranslateLanguage.Spanish: return @"Camino";
                    case TranslateLanguage.French: return @"Chemin";
                    case TranslateLanguage.Italian: return @"Percorso";
                    default: return @"Path";
                }
            }
        }

        /// <summary>
        /// Like the other radio button captions it has no colon and no placeholder, so it can be
        /// put into a control unchanged.
        /// </summary>
        public static string PathRadioButton_Content
        {
            get
            {
                switch (CurrentLanguage)
                {
                    case TranslateLanguage.English: return @"Path";
                    case TranslateLanguage.German: return @"Pfad";
                    case TranslateLanguage.Turkish: return @"Yol";
                    case TranslateLanguage.Spanish: return @"Camino";
                    case TranslateLanguage.French: return @"Chemin";
                    case TranslateLanguage.Italian: return @"Percorso";
                    default: return @"Path";
                }
            }
        }

        /// <summary>
        /// Heading with no colon and no count. If a number of played songs is shown with it, that
        /// number is not part of this text and has to be added separately.
        /// </summary>
        public static string PlayedSongs_Text
        {
            get
            {
                switch (CurrentLanguage)
                {
                    case TranslateLanguage.English: return @"Played Songs";
                    case TranslateLanguage.German: return @"Gespielte Lieder";
                    case TranslateLanguage.Turkish: return @"Yürütülmüş şarkılar";
                    case TranslateLanguage.Spanish: return @"Canciones escuchadas";
                    case TranslateLanguage.French: return @"Chansons lues";
                    case TranslateLanguage.Italian: return @"Brani riprodotti";
                    default: return @"Played Songs";
                }
            }
        }

        /// <summary>
        /// Label with a verb; SaveDataTrueShuffle holds the noun phrase without the verb, and
        /// RealShuffleInfoBox_ToolTipService_ToolTip carries the longer explanation of the same
        /// option.
        /// </summary>
        public static string RealShuffle_Text
        {
            get
            {
                switch (CurrentLanguage)
                {
                    case TranslateLanguage.English: return @"Use true random numbers";
                    case TranslateLanguage.German: return @"Verwende echte Zufallszahlen";
                    case TranslateLanguage.Turkish: return @"Gerçek rasgele sayılar kullan";
                    case TranslateLanguage.Spanish: return @"Usar números verdaderamente aleatorios";
                    case TranslateLanguage.French: return @"Utiliser des nombres aléatoires réels";
                    case TranslateLanguage.Italian: return @"Utilizza numeri casuali";
                    default: return @"Use true random numbers";
                }
            }
        }

        /// <summary>
        /// The wording matches PlayedSongs_Text in every language but Spanish; for example German
        /// uses Gespielte Lieder in both. A change of that term there should be carried over here.
        /// </summary>
        public static string ResetPlayedSongsButton_Content
        {
            get
            {
                switch (CurrentLanguage)
                {
                    case TranslateLanguage.English: return @"Reset played songs";
                    case TranslateLanguage.German: return @"Gespielte Lieder zurücksetzen";
                    case TranslateLanguage.Turkish: return @"Yürütülmüş şarkıları sıfırla";
                    case TranslateLanguage.Spanish: return @"Restablecer canciones reproducidas";
                    case TranslateLanguage.French: return @"Réinitialiser les chansons lues";
                    case TranslateLanguage.Italian: return @"Resetta i brani riprodotti";
                    default: return @"Reset played songs";
                }
            }
        }

        /// <summary>
        /// Counterpart of ResetPlayedSongsButton_Content for the queue. Both are plain captions
        /// without placeholders; the French text, at 44 characters, is the longest of the seven.
        /// </summary>
        public static string ResetQueuedSongsButton_Content
        {
            get
            {
                switch (CurrentLanguage)
                {
                    case TranslateLanguage.English: return @"Reset queued songs";
                    case TranslateLanguage.German: return @"Lieder in Warteschlange zurücksetzen";
                    case TranslateLanguage.Turkish: return @"Kuyruğa alınmış şarkıları reset";
                    case TranslateLanguage.Spanish: return @"Restablecer canciones en cola";
                    case TranslateLanguage.French: return @"Réinitialiser les chansons en file d'attente";
                    case TranslateLanguage.Italian: return @"Resetta i brani in coda";
                    default: return @"Reset queued songs";
                }
            }
        }

        /// <summary>
        /// Plain tooltip with no placeholder; no playlist name is inserted, so it reads the same
        /// whichever list is active.
        /// </summary>
        public static string SaveBox_ToolTipService_ToolTip
        {
            get
            {
                switch (CurrentLanguage)
                {
                    case TranslateLanguage.English: return @"Save playlist";
                    case TranslateLanguage.German: return @"Wiedergabeliste speichern";
                    case TranslateLanguage.Turkish: return @"Çalma listesini kaydet";
                    case TranslateLanguage.Spanish: return @"Guardar lista de reproducción";
                    case TranslateLanguage.French: return @"Enregistrer la liste de lecture";
                    case TranslateLanguage.Italian: return @"Salva playlist";
                    default: return @"Save playlist";
                }
            }
        }

        /// <summary>
        /// Hint with no colon and no placeholder. In English, Spanish, French and Italian,
        /// Playlist_name_is_not_valid repeats this noun phrase, so a term change should be made in
        /// both properties.
        /// </summary>
        public static string SaveTextBox_PlaceholderText
        {
            get
            {
                switch (CurrentLanguage)
                {
                    case TranslateLanguage.English: return @"Playlist name";
                    case TranslateLanguage.German: return @"Name der Wiedergabeliste";
                    case TranslateLanguage.Turkish: return @"Çalma listesinin adı";
                    case TranslateLanguage.Spanish: return @"Nombre de la lista de reproducción";
                    case TranslateLanguage.French: return @"Nom de la liste de lecture";
                    case TranslateLanguage.Italian: return @"Nome della playlist";
                    default: return @"Playlist name";
                }
            }
        }

        /// <summary>
        /// Tooltip naming the action. SearchTextBox_PlaceholderText gives the one-word hint, and
        /// SearchWithSymbol is a third variant with a symbol in front.
        /// </summary>
        public static string SearchBox_ToolTipService_ToolTip
        {
            get
            {
                switch (CurrentLanguage)
                {
                    case TranslateLanguage.English: return @"Search songs";
                    case TranslateLanguage.German: return @"Suche Lieder";
                    case TranslateLanguage.Turkish: return @"Şarkı ara";
                    case TranslateLanguage.Spanish: return @"Buscar canciones";
                    case TranslateLanguage.French: return @"Rechercher des chansons";
                    case TranslateLanguage.Italian: return @"Cerca brani";
                    default: return @"Search songs";
                }
            }
        }

        /// <summary>
        /// One-word hint with no trailing space or punctuation. The Spanish word here matches the
        /// one in SearchBox_ToolTipService_ToolTip, while SearchWithSymbol uses a different Spanish
        /// noun.
        /// </summary>
        public static string SearchTextBox_PlaceholderText
        {
            get
            {
                switch (CurrentLanguage)
                {
                    case TranslateLanguage.English: return @"Search";
                    case TranslateLanguage.German: return @"Suchen";
                    case TranslateLanguage.Turkish: return @"Ara";
                    case TranslateLanguage.Spanish: return @"Buscar";
                    case TranslateLanguage.French: return @"Rechercher";
                    case TranslateLanguage.Italian: return @"Cerca";
                    default: return @"Search";
                }
            }
        }

        /// <summary>
        /// In English, Turkish, Spanish and Italian, SettingsHeader returns this same word in
        /// capitals. German uses a different word there, and French's uppercase form differs in its
        /// accent, so neither text can be derived from the other with ToUpper.
        /// </summary>
        public static string SettingsBox_ToolTipService_ToolTip
        {
            get
            {
                switch (CurrentLanguage)
                {
                    case TranslateLanguage.English: return @"Settings";
                    case TranslateLanguage.German: return @"Einstellungen";
                    case TranslateLanguage.Turkish: return @"Ayarlar";
                    case TranslateLanguage.Spanish: return @"Preferencias";
                    case TranslateLanguage.French: return @"Paramètres";
                    case TranslateLanguage.Italian: return @"Impostazioni";
                    default: return @"Settings";
                }
            }
        }

        /// <summary>
        /// Returns the same literal as TurnOffShuffle in all seven branches. The two are separate,
        /// so changing one leaves the other as it is.
        /// </summary>
        public static string ShuffleBox_ToolTipService_ToolTip
        {
            get
            {
                switch (CurrentLanguage)
                {
                    case TranslateLanguage.English: return @"Turn off shuffle";
                    case TranslateLanguage.German: return @"Zufallsmodus deaktivieren";
                    case TranslateLanguage.Turkish: return @"Rasgele modunu kapat";
                    case TranslateLanguage.Spanish: return @"Desactivar aleatorio";
                    case TranslateLanguage.French: return @"Désactiver la lecture aléatoire";
                    case TranslateLanguage.Italian: return @"Disattiva riproduzione casuale";
                    default: return @"Turn off shuffle";
                }
            }
        }

        /// <summary>
        /// The trademark sign is a non-ASCII character inside the literal, so the source file must
        /// be saved in an encoding that keeps it. The German case is written without the sign.
        /// </summary>
        public static string SmartShuffleBox_ToolTipService_ToolTip
        {
            get
            {
                switch (CurrentLanguage)
                {
                    case TranslateLanguage.English: return @"Turn off SmartShuffle™";
                    case TranslateLanguage.German: return @"SmartShuffle deaktivieren";
                    case TranslateLanguage.Turkish: return @"SmartShuffle™ kapat";
                    case TranslateLanguage.Spanish: return @"Apagar SmartShuffle™";
                    case TranslateLanguage.French: return @"Fermez SmartShuffle™";
                    case TranslateLanguage.Italian: return @"Disattiva SmartShuffle™";
                    default: return @"Turn off SmartShuffle™";
                }
            }
        }

        /// <summary>
        /// Tooltip with no placeholder. CurrentSortMode and SelectSortMode carry the related longer
        /// texts about sorting.
        /// </summary>
        public static string SortBox_ToolTipService_ToolTip
        {
            get
            {
                switch (CurrentLanguage)
                {
                    case TranslateLanguage.English: return @"Sort playlist";
                    case TranslateLanguage.German: return @"Wiedergabeliste sortieren";
                    case TranslateLanguage.Turkish: return @"Listeyi sırala";
                    case TranslateLanguage.Spanish: return @"Ordenar lista de reproducción";
                    case TranslateLanguage.French: return @"Trier la liste de lecture";
                    case TranslateLanguage.Italian: return @"Ordina playlist";
                    default: return @"Sort playlist";
                }
            }
        }

        /// <summary>
        /// Same literal per branch as Title_Text. The Turkish case is a two-word phrase where the
        /// other languages use one word.
        /// </summary>
        public static string TitleRadioButton_Content
        {
            get
            {
                switch (CurrentLanguage)
                {
                    case TranslateLanguage.English: return @"Title";
                    case TranslateLanguage.German: return @"Titel";
                    case TranslateLanguage.Turkish: return @"Şarkı adı";
                    case TranslateLanguage.Spanish: return @"Título";
                    case TranslateLanguage.French: return @"Titre";
                    case TranslateLanguage.Italian: return @"Titolo";
                    default: return @"Title";
                }
            }
        }

        /// <summary>
        /// The slash separates two actions in one tooltip. The part after the slash matches
        /// ClearPlaylist word for word in English, German, Turkish, Spanish and Italian, but not in
        /// French.
        /// </summary>
        public static string TrashBox_ToolTipService_ToolTip
        {
            get
            {
                switch (CurrentLanguage)
                {
                    case TranslateLanguage.English: return @"Delete song from playlist or drive / Clear playlist";
                    case TranslateLanguage.German: return @"Lied aus der Wiedergabeliste oder Laufwerk löschen / Wiedergabeliste leeren";
                    case TranslateLanguage.Turkish: return @"Şarkıyı çalma listesinden veya sürücüden sil / Çalma listesini temizle";
                    case TranslateLanguage.Spanish: return @"Eliminar una canción de la lista de reproducción o disco / Borrar lista de reproducción";
                    case TranslateLanguage.French: return @"Supprimer un morceau de la liste de lecture ou du lecteur / Effacer la liste de lecture";
                    case TranslateLanguage.Italian: return @"Rimuovi brano dalla playlist o Elimina / Svuota playlist";
                    default: return @"Delete song from playlist or drive / Clear playlist";
                }
            }
        }

        /// <summary>
        /// Ends in plain dots rather than the single ellipsis character, so a search for the
        /// ellipsis character will not find this text.
        /// </summary>
        public static string MoveCurrentSong
        {
            get
            {
                switch (CurrentLanguage)
                {
                    case TranslateLanguage.English: return @"Move current song...";
                    case TranslateLanguage.German: return @"Aktuelles Lied verschieben...";
                    case TranslateLanguage.Turkish: return @"Çalan şarkıyı taşı...";
                    case TranslateLanguage.Spanish: return @"Mover la canción actual....";
                    case TranslateLanguage.French: return @"Déplacer la chanson actuelle....";
                    case TranslateLanguage.Italian: return @"Sposta il brano corrente...";
                    default: return @"Move current song...";
                }
            }
        }

        public static string MoveSelectedSongs
        {
            get
            {
                switch (CurrentLanguage)
                {
                    // This returns only the opening part of a label that ends in "(", so the
                    // caller must append the count and the closing bracket itself.
                    case TranslateLanguage.English: return @"Move selected songs (";
                    case TranslateLanguage.German: return @"Ausgewählte Lieder verschieben (";
                    case TranslateLanguage.Turkish: return @"Seçilen şarkıları taşı (";
                    case TranslateLanguage.Spanish: return @"Mover canciones seleccionadas (";
                    case TranslateLanguage.French: return @"Déplacer les chansons sélectionnées (";
                    case TranslateLanguage.Italian: return @"Sposta i brani selezionati (";
                    default: return @"Move selected songs (";
                }
            }
        }

        /// <summary>
        /// Singular counterpart of MoveSelectedSongs. This one is a complete text ending in dots,
        /// so unlike MoveSelectedSongs nothing has to be appended to it.
        /// </summary>
        public static string MoveSelectedSong
        {
            get
            {
                switch (CurrentLanguage)
                {
                    case TranslateLanguage.English: return @"Move selected song...";
                    case TranslateLanguage.German: return @"Ausgewähltes Lied verschieben...";
                    case TranslateLanguage.Turkish: return @"Seçilen şarkıyı taşı...";
                    case TranslateLanguage.Spanish: return @"Mover la canción seleccionada....";
                    case TranslateLanguage.French: return @"Déplacer le morceau sélectionné....";
                    case TranslateLanguage.Italian: return @"Sposta il brano selezionato...";
                    default: return @"Move selected song...";
                }
            }
        }

        /// <summary>
        /// Shortest of the move texts, with no object named. The dots are part of the literal in
        /// each language, not added by code.
        /// </summary>
        public static string Move
        {
            get
            {
                switch (CurrentLanguage)
                {
                    case TranslateLanguage.English: return @"Move...";
                    case TranslateLanguage.German: return @"Verschieben...";
                    case TranslateLanguage.Turkish: return @"Taşı...";
                    case TranslateLanguage.Spanish: return @"Mover...";
                    case TranslateLanguage.French: return @"Déplacer....";
                    case TranslateLanguage.Italian: return @"Muovi...";
                    default: return @"Move...";
                }
            }
        }

        /// <summary>
        /// Format string: {0} is the number of selected songs, so it must go through string.Format;
        /// for example 3 gives "Remove selected songs (3) from list".
        /// </summary>
        public static string RemoveSelectedSongs0FromList
        {
            // With 3 as the count, the German case gives "Ausgewählte Lieder (3) aus der Liste
            // entfernen", with the verb at the end; string.Format needs only the one argument
            // whatever the word order.
            get
            {
                switch (CurrentLanguage)
                {
                    case TranslateLanguage.English: return @"Remove selected songs ({0}) from list";
                    case TranslateLanguage.German: return @"Ausgewählte Lieder ({0}) aus der Liste entfernen";
                    case TranslateLanguage.Turkish: return @"Seçilen şarkıları ({0}) listeden kaldır";
                    // Spanish moves the bracketed placeholder to the end of the sentence.
                    // string.Format fills it by index wherever it stands, so the same call works
                    // for every language.
                    case TranslateLanguage.Spanish: return @"Eliminar de la lista canciones seleccionadas ({0})";
                    case TranslateLanguage.French: return @"Supprimer les chansons sélectionnées ({0}) de la liste";
                    case TranslateLanguage.Italian: return @"Rimuovi i brani selezionati ({0}) dall'elenco";
                    default: return @"Remove selected songs ({0}) from list";
                }
            }
        }

        /// <summary>
        /// No placeholder: it refers to one song without naming it. The counted variant for several
        /// songs is RemoveSelectedSongs0FromList.
        /// </summary>
        public static string RemoveThisSongFromPlaylist
        {
            get
            {
                switch (CurrentLanguage)
                {
                    case TranslateLanguage.English: return @"Remove this song from playlist";
                    case TranslateLanguage.German: return @"Dieses Lied aus der Wiedergabeliste entfernen";
                    case TranslateLanguage.Turkish: return @"Bu şarkıyı çalma listesinden kaldır";
                    case TranslateLanguage.Spanish: return @"Quitar canción de lista de reproducción";
                    case TranslateLanguage.French: return @"Supprimer cette chanson de la liste de lecture";
                    case TranslateLanguage.Italian: return @"Rimuovi questo brano dalla playlist";
                    default: return @"Remove this song from playlist";
                }
            }
        }

        /// <summary>
        /// {0} is the number of selected songs; for example 2 gives "Delete selected songs (2)".
        /// </summary>
        public static string DeleteSelectedSongs0FromDisk
        {
            get
            {
                switch (CurrentLanguage)
                {
                    case TranslateLanguage.English: return @"Delete selected songs ({0})";
                    // German and Turkish put the verb after the bracketed count; the placeholder
                    // still takes argument 0, so 2 gives "Ausgewählte Lieder (2) löschen".
                    case TranslateLanguage.German: return @"Ausgewählte Lieder ({0}) löschen";
                    case TranslateLanguage.Turkish: return @"Seçilen şarkıları ({0}) sil";
                    // The Spanish text ends with a trailing space after the placeholder, so the
                    // formatted result has one extra character compared with the other languages.
                    case TranslateLanguage.Spanish: return @"Eliminar canciones seleccionadas ({0}) ";
                    case TranslateLanguage.French: return @"Supprimer les chansons sélectionnées ({0})";
                    case TranslateLanguage.Italian: return @"Elimina i brani selezionati ({0})";
                    default: return @"Delete selected songs ({0})";
                }
            }
        }

        /// <summary>
        /// Single-song form with no placeholder. AddSongs0ToFavorites is the counted form and needs
        /// string.Format; for example 5 gives "Add songs (5) to favorites".
        /// </summary>
        public static string AddToFavorites
        {
            get
            {
                switch (CurrentLanguage)
                {
                    case TranslateLanguage.English: return @"Add to favorites";
                    case TranslateLanguage.German: return @"Zu Favoriten hinzufügen";
                    case TranslateLanguage.Turkish: return @"Favorilere ekle";
                    case TranslateLanguage.Spanish: return @"Agregar a favoritos";
                    case TranslateLanguage.French: return @"Ajouter aux favoris";
                    case TranslateLanguage.Italian: return @"Aggiungi ai preferiti";
                    default: return @"Add to favorites";
                }
            }
        }

        /// <summary>
        /// Mirror of AddToFavorites for removal. Neither text includes the name of the favourites
        /// list, which FavoritesCode supplies separately.
        /// </summary>
        public static string RemoveFromFavorites
        {
            get
            {
                switch (CurrentLanguage)
                {
                    case TranslateLanguage.English: return @"Remove from favorites";
                    case TranslateLanguage.German: return @"Aus Favoriten entfernen";
                    case TranslateLanguage.Turkish: return @"Favoriden kaldır";
                    case TranslateLanguage.Spanish: return @"Eliminar de favoritos";
                    case TranslateLanguage.French: return @"Supprimer des favoris";
                    case TranslateLanguage.Italian: return @"Rimuovi dai preferiti";
                    default: return @"Remove from favorites";
                }
            }
        }

        /// <summary>
        /// A single verb with no object, so as a caption it reads the same whatever is being
        /// created.
        /// </summary>
        public static string Create
        {
            get
            {
                switch (CurrentLanguage)
                {
                    case TranslateLanguage.English: return @"Create";
                    case TranslateLanguage.German: return @"Erstellen";
                    case TranslateLanguage.Turkish: return @"Oluştur";
                    case TranslateLanguage.Spanish: return @"Crear";
                    case TranslateLanguage.French: return @"Créer";
                    case TranslateLanguage.Italian: return @"Crea";
                    default: return @"Create";
                }
            }
        }

        /// <summary>
        /// Ends in three dots in every language. German uses the loanword Playlist here, while most
        /// other German texts in this class say Wiedergabeliste, so a search for one term will miss
        /// the other.
        /// </summary>
        public static string NewPlaylist
        {
            get
            {
                switch (CurrentLanguage)
                {
                    case TranslateLanguage.English: return @"New playlist...";
                    case TranslateLanguage.German: return @"Neue Playlist...";
                    case TranslateLanguage.Turkish: return @"Yeni çalma listesi...";
                    case TranslateLanguage.Spanish: return @"Nueva lista de reproducción...";
                    case TranslateLanguage.French: return @"Nouvelle playlist...";
                    case TranslateLanguage.Italian: return @"Nuova playlist...";
                    default: return @"New playlist...";
                }
            }
        }

        /// <summary>
        /// Format string with one placeholder for the count: 7 gives "Move songs (7) to new
        /// playlist". The single-song form without a count is MoveSongToNewPlaylist.
        /// </summary>
        public static string MoveSongs0ToNewPlaylist
        {
            get
            {
                switch (CurrentLanguage)
                {
                    case TranslateLanguage.English: return @"Move songs ({0}) to new playlist";
                    case TranslateLanguage.German: return @"Lieder ({0}) in neue Wiedergabeliste verschieben";
                    case TranslateLanguage.Turkish: return @"Şarkıları ({0}) yeni çalma listesine taşı";
                    case TranslateLanguage.Spanish: return @"Mover canciones ({0}) a una nueva lista de reproducción";
                    case TranslateLanguage.French: return @"Déplacer les chansons ({0}) vers une nouvelle liste de lecture";
                    case TranslateLanguage.Italian: return @"Sposta i brani ({0}) in una nuova playlist";
                    default: return @"Move songs ({0}) to new playlist";
                }
            }
        }

        /// <summary>
        /// No placeholder, so it can be shown directly. The French text says playlist here but
        /// liste de lecture in the counted form MoveSongs0ToNewPlaylist.
        /// </summary>
        public static string MoveSongToNewPlaylist
        {
            get
            {
                switch (CurrentLanguage)
                {
                    case TranslateLanguage.English: return @"Move song to new playlist";
                    case TranslateLanguage.German: return @"Lied in neue Wiedergabeliste verschieben";
                    case TranslateLanguage.Turkish: return @"Şarkıyi yeni çalma listesine taşı";
                    case TranslateLanguage.Spanish: return @"Mover canción a una nueva lista de reproducción";
                    case TranslateLanguage.French: return @"Déplacer la chanson vers une nouvelle playlist";
                    case TranslateLanguage.Italian: return @"Sposta il brano in una nuova playlist";
                    default: return @"Move song to new playlist";
                }
            }
        }

        /// <summary>
        /// Two placeholders: {0} is a count and {1} is a target; for example 4 and "Rock" give
        /// "Move songs (4) to Rock".
        /// </summary>
        public static string MoveSongs0To1
        {
            // With 4 and Rock as arguments, the German case gives "Lieder (4) zu Rock
            // verschieben", with the verb after the target, while English gives "Move songs (4) to
            // Rock".
            get
            {
                switch (CurrentLanguage)
                {
                    // Each translation may place {0} and {1} in a different order, so callers must
                    // pass arguments by index and never rely on word order.
                    case TranslateLanguage.English: return @"Move songs ({0}) to {1}";
                    case TranslateLanguage.German: return @"Lieder ({0}) zu {1} verschieben";
                    case TranslateLanguage.Turkish: return @"Şarkıları ({0}) {1} taşı";
                    case TranslateLanguage.Spanish: return @"Mueve las canciones ({0}) a {1}";
                    case TranslateLanguage.French: return @"Déplacer les chansons de ({0}) vers {1}";
                    case TranslateLanguage.Italian: return @"Sposta i brani ({0}) in {1}";
                    default: return @"Move songs ({0}) to {1}";
                }
            }
        }

        /// <summary>
        /// One placeholder for the target: Rock gives "Move song to Rock". The Turkish text places
        /// {0} before the verb, and string.Format fills it by index all the same.
        /// </summary>
        public static string MoveSongTo0
        {
            get
            {
                switch (CurrentLanguage)
                {
                    case TranslateLanguage.English: return @"Move song to {0}";
                    case TranslateLanguage.German: return @"Verschiebe Lied zu {0}";
                    case TranslateLanguage.Turkish: return @"Şarkıyi {0} taşı";
                    case TranslateLanguage.Spanish: return @"Mover canción a {0}";
                    case TranslateLanguage.French: return @"Déplacer le morceau vers {0}";
                    case TranslateLanguage.Italian: return @"Sposta il brano in {0}";
                    default: return @"Move song to {0}";
                }
            }
        }

        /// <summary>
        /// Counted form: 3 gives "Mark songs (3) as played". MarkSongsAsPlayed is the text without
        /// a count and has no placeholder.
        /// </summary>
        public static string MarkSongs0AsPlayed
        {
            get
            {
                switch (CurrentLanguage)
                {
                    case TranslateLanguage.English: return @"Mark songs ({0}) as played";
                    case TranslateLanguage.German: return @"Lieder ({0}) als abgespielt markieren";
                    case TranslateLanguage.Turkish: return @"Şarkıları ({0}) çalınmış olarak işaretle";
                    case TranslateLanguage.Spanish: return @"Marcar las canciones ({0}) tal como se reproducen";
                    case TranslateLanguage.French: return @"Marquer les chansons ({0}) comme lues";
                    case TranslateLanguage.Italian: return @"Segna i brani ({0}) come riprodotti";
                    default: return @"Mark songs ({0}) as played";
                }
            }
        }

        /// <summary>
        /// Holds the single-song wording in each language and has no placeholder, so passing it
        /// through string.Format with a count would return it unchanged.
        /// </summary>
        public static string MarkSongsAsPlayed
        {
            get
            {
                switch (CurrentLanguage)
                {
                    case TranslateLanguage.English: return @"Mark song as played";
                    case TranslateLanguage.German: return @"Lied als abgespielt markieren";
                    case TranslateLanguage.Turkish: return @"Şarkıyı çalınmış olarak işaretle";
                    case TranslateLanguage.Spanish: return @"Marcar la canción como reproducida";
                    case TranslateLanguage.French: return @"Marquer la chanson comme lue";
                    case TranslateLanguage.Italian: return @"Segna il brano come riprodotto";
                    default: return @"Mark song as played";
                }
            }
        }

        /// <summary>
        /// Counted form with {0} inside brackets: 12 gives "Mark songs (12) as unplayed". German
        /// uses gespielt here but abgespielt in MarkSongAsUnplayed, so the two are not one phrase
        /// with a count added.
        /// </summary>
        public static string MarkSongs0AsUnplayed
        {
            get
            {
                switch (CurrentLanguage)
                {
                    case TranslateLanguage.English: return @"Mark songs ({0}) as unplayed";
                    case TranslateLanguage.German: return @"Lieder ({0}) als nicht gespielt markieren";
                    case TranslateLanguage.Turkish: return @"Şarkıları ({0}) çalınmamış olarak işaretle";
                    case TranslateLanguage.Spanish: return @"Marcar las canciones ({0}) como no reproducidas";
                    case TranslateLanguage.French: return @"Marquer les chansons ({0}) comme non jouées";
                    case TranslateLanguage.Italian: return @"Segna i brani ({0}) come non riprodotti";
                    default: return @"Mark songs ({0}) as unplayed";
                }
            }
        }

        /// <summary>
        /// Single-song form without placeholder. Its opposite, for marking as played, is
        /// MarkSongsAsPlayed.
        /// </summary>
        public static string MarkSongAsUnplayed
        {
            get
            {
                switch (CurrentLanguage)
                {
                    case TranslateLanguage.English: return @"Mark song as unplayed";
                    case TranslateLanguage.German: return @"Lied als nicht abgespielt markieren";
                    case TranslateLanguage.Turkish: return @"Şarkıyı çalınmamış olarak işaretle";
                    case TranslateLanguage.Spanish: return @"Marcar la canción como no reproducida";
                    case TranslateLanguage.French: return @"Marquer la chanson comme non jouée";
                    case TranslateLanguage.Italian: return @"Segna il brano come non riprodotto";
                    default: return @"Mark song as unplayed";
                }
            }
        }

        /// <summary>
        /// {0} is the count: 2 gives "Add songs (2) to playback queue". The queue wording matches
        /// AddToPlaybackQueue in each language, so a term change should go to both.
        /// </summary>
        public static string AddSongs0ToPlaybackQueue
        {
            get
            {
                switch (CurrentLanguage)
                {
                    case TranslateLanguage.English: return @"Add songs ({0}) to playback queue";
                    case TranslateLanguage.German: return @"Lieder ({0}) zur Warteschlange hinzufügen";
                    case TranslateLanguage.Turkish: return @"Şarkıları ({0}) oynatma Kuyruğuna ekle";
                    case TranslateLanguage.Spanish: return @"Añadir canciones ({0}) a la cola de reproducción";
                    case TranslateLanguage.French: return @"Ajouter des chansons ({0}) à la file d'attente de lecture";
                    case TranslateLanguage.Italian: return @"Aggiungi i brani ({0}) alla coda di riproduzione";
                    default: return @"Add songs ({0}) to playback queue";
                }
            }
        }

        /// <summary>
        /// Single-song form with no placeholder. RemoveFromPlaybackQueue is its opposite and
        /// likewise needs no formatting.
        /// </summary>
        public static string AddToPlaybackQueue
        {
            get
            {
                switch (CurrentLanguage)
                {
                    case TranslateLanguage.English: return @"Add to playback queue";
                    case TranslateLanguage.German: return @"Zur Warteschlange hinzufügen";
                    case TranslateLanguage.Turkish: return @"Oynatma Kuyruğuna ekle";
                    case TranslateLanguage.Spanish: return @"Añadir a la cola de reproducción";
                    case TranslateLanguage.French: return @"Ajouter à la file d'attente de lecture";
                    case TranslateLanguage.Italian: return @"Aggiungi alla coda di riproduzione";
                    default: return @"Add to playback queue";
                }
            }
        }

        /// <summary>
        /// Counted removal: 6 gives "Remove songs (6) from playback queue". The Turkish and Spanish
        /// verbs differ from those in RemoveFromPlaybackQueue, so the pair are separate phrases.
        /// </summary>
        public static string RemoveSongs0FromPlaybackQueue
        {
            get
            {
                switch (CurrentLanguage)
                {
                    case TranslateLanguage.English: return @"Remove songs ({0}) from playback queue";
                    case TranslateLanguage.German: return @"Lieder ({0}) aus Warteschlange entfernen";
                    case TranslateLanguage.Turkish: return @"Şarkıları ({0}) oynatma Kuyruğundan çıkart";
                    case TranslateLanguage.Spanish: return @"Eliminar canciones ({0}) de la cola de reproducción";
                    case TranslateLanguage.French: return @"Supprimer des chansons ({0}) de la file d'attente de lecture";
                    case TranslateLanguage.Italian: return @"Rimuovi i brani ({0}) dalla coda di riproduzione";
                    default: return @"Remove songs ({0}) from playback queue";
                }
            }
        }

        /// <summary>
        /// Plain text. The French verb here differs from the one in the counted form, so this is
        /// not that phrase with the count left out.
        /// </summary>
        public static string RemoveFromPlaybackQueue
        {
            get
            {
                switch (CurrentLanguage)
                {
                    case TranslateLanguage.English: return @"Remove from playback queue";
                    case TranslateLanguage.German: return @"Aus der Warteschlange entfernen";
                    case TranslateLanguage.Turkish: return @"Oynatma Kuyruğundan kaldır";
                    case TranslateLanguage.Spanish: return @"Quitar de la cola de reproducción";
                    case TranslateLanguage.French: return @"Retirer de la file d'attente de lecture";
                    case TranslateLanguage.Italian: return @"Rimuovi dalla coda di riproduzione";
                    default: return @"Remove from playback queue";
                }
            }
        }

        /// <summary>
        /// Count in {0}: 8 gives "Add songs (8) to favorites". Spanish uses a different verb here
        /// than in AddToFavorites, so the texts are not one phrase with a count added.
        /// </summary>
        public static string AddSongs0ToFavorites
        {
            get
            {
                switch (CurrentLanguage)
                {
                    case TranslateLanguage.English: return @"Add songs ({0}) to favorites";
                    case TranslateLanguage.German: return @"Lieder ({0}) zu Favoriten hinzufügen";
                    case TranslateLanguage.Turkish: return @"Şarkıları ({0}) Favorilere ekle";
                    case TranslateLanguage.Spanish: return @"Añadir canciones ({0}) a Favoritos";
                    case TranslateLanguage.French: return @"Ajouter des chansons ({0}) aux favoris";
                    case TranslateLanguage.Italian: return @"Aggiungi brani ({0}) ai preferiti";
                    default: return @"Add songs ({0}) to favorites";
                }
            }
        }

        /// <summary>
        /// The template has no singular form, so a count of 1 still gives "Remove songs (1) from
        /// favorites"; RemoveFromFavorites holds the single-song wording.
        /// </summary>
        public static string RemoveSongs0FromFavorites
        {
            get
            {
                switch (CurrentLanguage)
                {
                    case TranslateLanguage.English: return @"Remove songs ({0}) from favorites";
                    case TranslateLanguage.German: return @"Lieder ({0}) aus den Favoriten entfernen";
                    case TranslateLanguage.Turkish: return @"Şarkıları ({0}) Favorilerden kaldır";
                    case TranslateLanguage.Spanish: return @"Eliminar canciones ({0}) de los Favoritos";
                    case TranslateLanguage.French: return @"Supprimer des chansons ({0}) des favoris";
                    case TranslateLanguage.Italian: return @"Rimuovi brani ({0}) dai preferiti";
                    default: return @"Remove songs ({0}) from favorites";
                }
            }
        }

        /// <summary>
        /// No placeholder; the song is not named, so the text reads the same for any current song.
        /// </summary>
        public static string RemoveCurrentSongFromPlaylist
        {
            get
            {
                switch (CurrentLanguage)
                {
                    case TranslateLanguage.English: return @"Remove current song from playlist";
                    case TranslateLanguage.German: return @"Aktuelles Lied von der Wiedergabeliste entfernen";
                    case TranslateLanguage.Turkish: return @"Çalan şarkıyı çalma listesinden kaldır";
                    case TranslateLanguage.Spanish: return @"Eliminar la canción actual de la lista de reproducción";
                    case TranslateLanguage.French: return @"Supprimer la chanson actuelle de la liste de lecture";
                    case TranslateLanguage.Italian: return @"Rimuovi il brano corrente dalla playlist";
                    default: return @"Remove current song from playlist";
                }
            }
        }

        /// <summary>
        /// Speaks of the drive in English, Turkish, Spanish and French and of the hard disk in
        /// German, while the Italian text names no location.
        /// </summary>
        public static string DeleteCurrentSongFromDisk
        {
            get
            {
                switch (CurrentLanguage)
                {
                    case TranslateLanguage.English: return @"Delete current song from drive";
                    case TranslateLanguage.German: return @"Aktuelles Lied von der Festplatte löschen";
                    case TranslateLanguage.Turkish: return @"Çalan şarkıyı sürücüden silin";
                    case TranslateLanguage.Spanish: return @"Eliminar la canción actual del disco";
                    case TranslateLanguage.French: return @"Supprimer le morceau actuel du lecteur";
                    case TranslateLanguage.Italian: return @"Elimina il brano corrente";
                    default: return @"Delete current song from drive";
                }
            }
        }

        /// <summary>
        /// Plain text with no placeholder. The same action also appears, after the slash, in
        /// TrashBox_ToolTipService_ToolTip, whose French wording differs from the one here.
        /// </summary>
        public static string ClearPlaylist
        {
            get
            {
                switch (CurrentLanguage)
                {
                    case TranslateLanguage.English: return @"Clear playlist";
                    case TranslateLanguage.German: return @"Wiedergabeliste leeren";
                    case TranslateLanguage.Turkish: return @"Çalma listesini temizle";
                    case TranslateLanguage.Spanish: return @"Borrar lista de reproducción";
                    case TranslateLanguage.French: return @"Nettoyer la liste de lecture";
                    case TranslateLanguage.Italian: return @"Svuota playlist";
                    default: return @"Clear playlist";
                }
            }
        }

        /// <summary>
        /// Plain text with no placeholder for the playlist name; no template in this class puts a
        /// playlist name into a delete text.
        /// </summary>
        public static string DeletePlaylist
        {
            get
            {
                switch (CurrentLanguage)
                {
                    case TranslateLanguage.English: return @"Delete playlist";
                    case TranslateLanguage.German: return @"Wiedergabeliste löschen";
                    case TranslateLanguage.Turkish: return @"Çalma listesini sil";
                    case TranslateLanguage.Spanish: return @"Eliminar la lista de reproducción";
                    case TranslateLanguage.French: return @"Supprimer la liste de lecture";
                    case TranslateLanguage.Italian: return @"Elimina playlist";
                    default: return @"Delete playlist";
                }
            }
        }

        /// <summary>
        /// Ends in a full stop in most languages and carries the trademark sign in all six, a
        /// non-ASCII character that the source encoding has to preserve.
        /// </summary>
        public static string RecommendationTurnOnSmartShuffle
        {
            get
            {
                switch (CurrentLanguage)
                {
                    case TranslateLanguage.English: return @"Recommendation: Turn on SmartShuffle™.";
                    case TranslateLanguage.German: return @"Empfehlung: SmartShuffle™ anschalten.";
                    case TranslateLanguage.Turkish: return @"Öneri: SmartShuffle™ özelliğini açın.";
                    case TranslateLanguage.Spanish: return @"Recomendación: Encienda SmartShuffle™";
                    case TranslateLanguage.French: return @"Recommandation : Activer SmartShuffle™.";
                    case TranslateLanguage.Italian: return @"Raccomandazione: attiva SmartShuffle™.";
                    default: return @"Recommendation: Turn on SmartShuffle™.";
                }
            }
        }

        /// <summary>
        /// Full sentence with a final stop. SmartShuffleIsOnAndPreventsTheRepeatedPlaybackOfSongs
        /// holds the opposite state and has the same sentence shape in each language.
        /// </summary>
        public static string SmartShuffleIsOffAndDonTPreventsTheRepeatedPlaybackOfSongs
        {
            get
            {
                switch (CurrentLanguage)
                {
                    case TranslateLanguage.English: return @"SmartShuffle™ is off and doesn't prevent the repeated playback of songs.";
                    case TranslateLanguage.German: return @"SmartShuffle™ ist aus und verhindert nicht die wiederholte Wiedergabe von Liedern.";
                    case TranslateLanguage.Turkish: return @"SmartShuffle™ kapalıdır ve şarkıların tekrar edilmesi engelmez.";
                    case TranslateLanguage.Spanish: return @"SmartShuffle™ está desactivado y no impide la reproducción repetida de canciones.";
                    case TranslateLanguage.French: return @"SmartShuffle™ est désactivé et n'empêche pas la relecture des chansons.";
                    case TranslateLanguage.Italian: return @"SmartShuffle™ è disattivato e non impedisce la riproduzione ripetuta di brani.";
                    default: return @"SmartShuffle™ is off and doesn't prevent the repeated playback of songs.";
                }
            }
        }

        /// <summary>
        /// This is a prefix that the caller's value is appended to; the trailing space keeps the
        /// value apart from the colon.
        /// </summary>
        public static string Played
        {
            get
            {
                switch (CurrentLanguage)
                {
                    case TranslateLanguage.English: return @"Played: ";
                    case TranslateLanguage.German: return @"Abgespielt: ";
                    case TranslateLanguage.Turkish: return @"Oynandı: ";
                    case TranslateLanguage.Spanish: return @"Escuchado: ";
                    // French puts a space before the colon as well as after it, so with a value of
                    // 3 appended the result is "Joué : 3".
                    case TranslateLanguage.French: return @"Joué : ";
                    case TranslateLanguage.Italian: return @"Riprodotto: ";
                    default: return @"Played: ";
                }
            }
        }

        /// <summary>
        /// Opposite of the off message. Neither text has a placeholder, so which one appears
        /// depends on whoever reads the setting, not on this class.
        /// </summary>
        public static string SmartShuffleIsOnAndPreventsTheRepeatedPlaybackOfSongs
        {
            get
            {
                switch (CurrentLanguage)
                {
                    case TranslateLanguage.English: return @"SmartShuffle™ is on and prevents the repeated playback of songs.";
                    case TranslateLanguage.German: return @"SmartShuffle™ ist an und verhindert die wiederholte Wiedergabe von Liedern.";
                    case TranslateLanguage.Turkish: return @"SmartShuffle™ açıkdır ve şarkıların tekrar edilmesini engeler.";
                    case TranslateLanguage.Spanish: return @"SmartShuffle™ está activado y evita la reproducción repetida de canciones.";
                    case TranslateLanguage.French: return @"SmartShuffle™ est allumé et empêche la relecture des chansons.";
                    case TranslateLanguage.Italian: return @"SmartShuffle™ è attivato e impedisce la riproduzione ripetuta di brani.";
                    default: return @"SmartShuffle™ is on and prevents the repeated playback of songs.";
                }
            }
        }

        /// <summary>
        /// Opposite of TurnOffShuffle. The two Spanish texts use different nouns for shuffle, so
        /// they do not differ only in the verb.
        /// </summary>
        public static string TurnOnShuffle
        {
            get
            {
                switch (CurrentLanguage)
                {
                    case TranslateLanguage.English: return @"Turn on shuffle";
                    case TranslateLanguage.German: return @"Zufallsmodus aktivieren";
                    case TranslateLanguage.Turkish: return @"Rasgele modunu aç";
                    case TranslateLanguage.Spanish: return @"Activar el orden aleatorio";
                    case TranslateLanguage.French: return @"Activer la lecture aléatoire";
                    case TranslateLanguage.Italian: return @"Attiva la riproduzione casuale";
                    default: return @"Turn on shuffle";
                }
            }
        }

        /// <summary>
        /// German and Turkish name the shuffle mode as a noun in both the on and the off texts, so
        /// in those languages the two differ only in the verb.
        /// </summary>
        public static string TurnOffShuffle
        {
            get
            {
                switch (CurrentLanguage)
                {
                    case TranslateLanguage.English: return @"Turn off shuffle";
                    case TranslateLanguage.German: return @"Zufallsmodus deaktivieren";
                    case TranslateLanguage.Turkish: return @"Rasgele modunu kapat";
                    case TranslateLanguage.Spanish: return @"Desactivar aleatorio";
                    case TranslateLanguage.French: return @"Désactiver la lecture aléatoire";
                    case TranslateLanguage.Italian: return @"Disattiva riproduzione casuale";
                    default: return @"Turn off shuffle";
                }
            }
        }

        /// <summary>
        /// Despite the name, this returns a display label that changes with the language, so it
        /// cannot serve as a stable key that must stay the same after the language changes.
        /// </summary>
        public static string FavoritesCode
        {
            get
            {
                switch (CurrentLanguage)
                {
                    case TranslateLanguage.English: return @"Favorites";
                    // With German selected this returns Favoriten; after a switch to French the
                    // same read returns Favoris, so a name stored under the first value no longer
                    // compares equal to it.
                    case TranslateLanguage.German: return @"Favoriten";
                    case TranslateLanguage.Turkish: return @"Favoriler";
                    case TranslateLanguage.Spanish: return @"Favoritos";
                    case TranslateLanguage.French: return @"Favoris";
                    case TranslateLanguage.Italian: return @"Preferiti";
                    default: return @"Favorites";
                }
            }
        }

        /// <summary>
        /// This text also changes with the language, so any comparison against a stored name only
        /// matches while the language stays the same.
        /// </summary>
        public static string TemporaryPlaylist
        {
            get
            {
                switch (CurrentLanguage)
                {
                    case TranslateLanguage.English: return @"Temporary Playlist";
                    case TranslateLanguage.German: return @"Temporäre Wiedergabeliste";
                    case TranslateLanguage.Turkish: return @"Geçici çalma listesi";
                    case TranslateLanguage.Spanish: return @"Lista de reproducción temporal";
                    case TranslateLanguage.French: return @"Liste de lecture temporaire";
                    case TranslateLanguage.Italian: return @"Playlist temporanea";
                    default: return @"Temporary Playlist";
                }
            }
        }

        /// <summary>
        /// Column label; DurationRadioButton_Content returns the same literal in each branch.
        /// </summary>
        public static string Duration_Text
        {
            get
            {
                switch (CurrentLanguage)
                {
                    case TranslateLanguage.English: return @"Duration";
                    case TranslateLanguage.German: return @"Dauer";
                    case TranslateLanguage.Turkish: return @"Süre";
                    case TranslateLanguage.Spanish: return @"Duración";
                    case TranslateLanguage.French: return @"Durée";
                    case TranslateLanguage.Italian: return @"Durata";
                    default: return @"Duration";
                }
            }
        }

        /// <summary>
        /// Column label. The Turkish case uses the same two-word phrase as
        /// TitleRadioButton_Content.
        /// </summary>
        public static string Title_Text
        {
            get
            {
                switch (CurrentLanguage)
                {
                    case TranslateLanguage.English: return @"Title";
                    case TranslateLanguage.German: return @"Titel";
                    case TranslateLanguage.Turkish: return @"Şarkı adı";
                    case TranslateLanguage.Spanish: return @"Título";
                    case TranslateLanguage.French: return @"Titre";
                    case TranslateLanguage.Italian: return @"Titolo";
                    default: return @"Title";
                }
            }
        }

        /// <summary>
        /// The text announces songs that follow but holds none itself, and the last line has no
        /// trailing line break, so anything appended directly starts right after the final reason.
        /// </summary>
        public static string DeleteProblemContent
        {
            get
            {
                switch (CurrentLanguage)
                {
                    // This verbatim string includes real line breaks and a blank line, so the
                    // dialog shows the reasons as separate lines; keep the layout the same in
                    // every language.
                    case TranslateLanguage.English: return @"The following songs could not be deleted. Possible reasons are:

For files: Write protection, e.g. if they have been opened via drag-and-drop.
For OneDrive files: Problems with the Internet connection.
For Youtube: Delete is not supported.";
                    case TranslateLanguage.German: return @"Folgende Lieder konnten nicht gelöscht werden. Mögliche Gründe sind:

Bei Dateien: Schreibschutz, wenn sie z.B. per Drag'n'Drop geöffnet worden sind.
Bei OneDrive-Dateien: Probleme mit der Internetverbindung.
Bei Youtube: Löschen wird nicht unterstützt.";
                    case TranslateLanguage.Turkish: return @"Aşağıdaki şarkılar silinemedi. Olası nedenleri şunlardır:

Dosyalar için: Yazma koruması (drag'n'drop kullanma)
OneDrive dosya için.: Internet bağlantısı
Youtube için: Silmek desteklenmiyor";
                    case TranslateLanguage.Spanish: return @"Las siguientes canciones no han podido ser borradas. Los posibles motivos son:

Para archivos: Protección contra escritura, por ejemplo, si se han abierto mediante arrastrar y soltar.
Para archivos de OneDrive: Problemas con la conexión a Internet.
Para Youtube: No se admite la opción de borrado.";
                    case TranslateLanguage.French: return @"Les chansons suivantes n'ont pas pu être effacées pour les raisons suivantes:

Pour les fichiers : Protection en écriture, par exemple si elles ont été ouvertes par lecture seule
Pour les fichiers OneDrive : Problèmes de connexion Internet
Pour Youtube : Supprimer n'est pas autorisé.";
                    case TranslateLanguage.Italian: return @"Non è stato possibile eliminare i seguenti brani. I possibili motivi sono:

Per i file: Protezione da scrittura, ad esempio se sono stati aperti tramite drag-and-drop.
Per i file OneDrive: Problemi di connessione Internet.
Per Youtube: la rimozione non è supportata.";
                    default: return @"The following songs could not be deleted. Possible reasons are:

For files: Write protection, e.g. if they have been opened via drag-and-drop.
For OneDrive files: Problems with the Internet connection.
For Youtube: Delete is not supported.";
                }
            }
        }

        /// <summary>
        /// Short title for the delete problem whose reasons DeleteProblemContent lists. No
        /// placeholder and no final punctuation in any language.
        /// </summary>
        public static string DeleteProblemTitle
        {
            get
            {
                switch (CurrentLanguage)
                {
                    case TranslateLanguage.English: return @"Deleting problem";
                    case TranslateLanguage.German: return @"Problem beim Löschen";
                    case TranslateLanguage.Turkish: return @"Silme sorunnu";
                    case TranslateLanguage.Spanish: return @"Eliminando problema";
                    case TranslateLanguage.French: return @"Problème de suppression";
                    case TranslateLanguage.Italian: return @"Problema di rimozione";
                    default: return @"Deleting problem";
                }
            }
        }

        /// <summary>
        /// One-word caption. The Turkish text begins with the dotted capital I, a different
        /// character from the ASCII capital I, so an ordinal comparison against an ASCII spelling
        /// does not match.
        /// </summary>
        public static string Cancel
        {
            get
            {
                switch (CurrentLanguage)
                {
                    case TranslateLanguage.English: return @"Cancel";
                    case TranslateLanguage.German: return @"Abbrechen";
                    case TranslateLanguage.Turkish: return @"İptal";
                    case TranslateLanguage.Spanish: return @"Cancelar";
                    case TranslateLanguage.French: return @"Annuler";
                    case TranslateLanguage.Italian: return @"Annulla";
                    default: return @"Cancel";
                }
            }
        }

        /// <summary>
        /// Only the Turkish case differs from the default; the other five branches return the same
        /// two letters.
        /// </summary>
        public static string OK
        {
            get
            {
                switch (CurrentLanguage)
                {
                    case TranslateLanguage.English: return @"OK";
                    case TranslateLanguage.German: return @"OK";
                    case TranslateLanguage.Turkish: return @"Tamam";
                    case TranslateLanguage.Spanish: return @"OK";
                    case TranslateLanguage.French: return @"OK";
                    case TranslateLanguage.Italian: return @"OK";
                    default: return @"OK";
                }
            }
        }

        /// <summary>
        /// Plain button verb. Open_in_web_browser and Open_store carry the longer open texts.
        /// </summary>
        public static string Open
        {
            get
            {
                switch (CurrentLanguage)
                {
                    case TranslateLanguage.English: return @"Open";
                    case TranslateLanguage.German: return @"Öffnen";
                    case TranslateLanguage.Turkish: return @"Aç";
                    case TranslateLanguage.Spanish: return @"Abrir";
                    case TranslateLanguage.French: return @"Ouvrir";
                    case TranslateLanguage.Italian: return @"Apri";
                    default: return @"Open";
                }
            }
        }

        /// <summary>
        /// Plain caption with no colon. SelectYourMusicFolders_ is the longer prompt, which ends
        /// with a colon.
        /// </summary>
        public static string SelectFolder
        {
            get
            {
                switch (CurrentLanguage)
                {
                    case TranslateLanguage.English: return @"Select folder";
                    case TranslateLanguage.German: return @"Ordner auswählen";
                    case TranslateLanguage.Turkish: return @"Klasörü seçin";
                    case TranslateLanguage.Spanish: return @"Seleccionar carpeta";
                    case TranslateLanguage.French: return @"Sélectionner un dossier";
                    case TranslateLanguage.Italian: return @"Seleziona la cartella";
                    default: return @"Select folder";
                }
            }
        }

        /// <summary>
        /// English keeps the hyphenated ID-Tag term, while German and Turkish use their own words
        /// for the same idea, so the texts share no key term to search for.
        /// </summary>
        public static string Edit_Tag
        {
            get
            {
                switch (CurrentLanguage)
                {
                    case TranslateLanguage.English: return @"Edit ID-Tag";
                    case TranslateLanguage.German: return @"Medieninformationen bearbeiten";
                    case TranslateLanguage.Turkish: return @"Metadata düzenle";
                    case TranslateLanguage.Spanish: return @"Editar etiqueta de identificación";
                    case TranslateLanguage.French: return @"Modifier l'étiquette d'identification";
                    case TranslateLanguage.Italian: return @"Modifica tag ID";
                    default: return @"Edit ID-Tag";
                }
            }
        }

        /// <summary>
        /// Prefix ending in a colon and a space in every branch, so a name appended with + follows
        /// one space later; song.mp3 gives "Access to file denied: song.mp3" in English.
        /// </summary>
        public static string Access_to_file_denied__
        {
            get
            {
                switch (CurrentLanguage)
                {
                    case TranslateLanguage.English: return @"Access to file denied: ";
                    case TranslateLanguage.German: return @"Zugriff auf Datei verweigert: ";
                    case TranslateLanguage.Turkish: return @"Erişim reddedildi dosyasına: ";
                    case TranslateLanguage.Spanish: return @"Acceso al expediente denegado: ";
                    case TranslateLanguage.French: return @"Accès au dossier refusé : ";
                    case TranslateLanguage.Italian: return @"Accesso al file negato: ";
                    default: return @"Access to file denied: ";
                }
            }
        }

        /// <summary>
        /// Plain word with no punctuation in any language, so it can stand alone in a field or
        /// follow a prefix such as Played.
        /// </summary>
        public static string Unknown
        {
            get
            {
                switch (CurrentLanguage)
                {
                    case TranslateLanguage.English: return @"Unknown";
                    case TranslateLanguage.German: return @"Unbekannt";
                    case TranslateLanguage.Turkish: return @"Bilinmiyor";
                    case TranslateLanguage.Spanish: return @"Desconocido";
                    case TranslateLanguage.French: return @"Inconnu";
                    case TranslateLanguage.Italian: return @"Sconosciuto";
                    default: return @"Unknown";
                }
            }
        }

        /// <summary>
        /// The number two is spelled out in words in each language, so changing the required count
        /// in code would leave this text unchanged.
        /// </summary>
        public static string You_need_to_check_at_least_two_playlists_
        {
            get
            {
                switch (CurrentLanguage)
                {
                    case TranslateLanguage.English: return @"You need to check at least two playlists.";
                    case TranslateLanguage.German: return @"Wähle mindestens zwei Wiedergabelisten aus.";
                    case TranslateLanguage.Turkish: return @"En az iki çalma listelerini seçmeniz gerekir.";
                    case TranslateLanguage.Spanish: return @"Necesitas comprobar al menos dos listas de reproducción.";
                    case TranslateLanguage.French: return @"Vous devez vérifier au moins deux listes de lecture.";
                    case TranslateLanguage.Italian: return @"Devi selezionare almeno due playlist.";
                    default: return @"You need to check at least two playlists.";
                }
            }
        }

        /// <summary>
        /// This is a prefix for the error text that follows.
        /// </summary>
        public static string Error_while_communicating_to_OneDrive_Server__
        {
            get
            {
                switch (CurrentLanguage)
                {
                    case TranslateLanguage.English: return @"Error while communicating to OneDrive-Server: ";
                    case TranslateLanguage.German: return @"Fehler bei der Kommunikation mit OneDrive-Server: ";
                    case TranslateLanguage.Turkish: return @"OneDrive-sunucusuna bildirmekten hata oluştu: ";
                    case TranslateLanguage.Spanish: return @"Error durante la comunicación con OneDrive-Server: ";
                    // French puts a space before the colon and keeps one after it, so the appended
                    // error text follows " : ".
                    case TranslateLanguage.French: return @"Erreur lors de la communication avec le serveur OneDrive : ";
                    case TranslateLanguage.Italian: return @"Errore durante la comunicazione con il server OneDrive: ";
                    default: return @"Error while communicating to OneDrive-Server: ";
                }
            }
        }

        /// <summary>
        /// Sentence without a final stop in any language. It names no validity rule, and this class
        /// holds no check, so the rule that triggers it lives in other code.
        /// </summary>
        public static string Playlist_name_is_not_valid
        {
            get
            {
                switch (CurrentLanguage)
                {
                    case TranslateLanguage.English: return @"Playlist name is not valid";
                    case TranslateLanguage.German: return @"Der Name der Playlist ist ungültig";
                    case TranslateLanguage.Turkish: return @"Çalma listesi adı geçerli değil";
                    case TranslateLanguage.Spanish: return @"El nombre de la lista de reproducción no es válido";
                    case TranslateLanguage.French: return @"Le nom de la liste de lecture n'est pas valide";
                    case TranslateLanguage.Italian: return @"Il nome della playlist non è valido";
                    default: return @"Playlist name is not valid";
                }
            }
        }

        /// <summary>
        /// Inside a verbatim string, a doubled quote "" produces one quote, so the title in {0}
        /// appears in quotes; for example "Song" gives Couldn't play "Song", ...
        /// </summary>
        public static string Couldn_t_play___0____check_if_the_item_is_valid_and_check_your_internet_connection__
        {
            get
            {
                switch (CurrentLanguage)
                {
                    case TranslateLanguage.English: return @"Couldn't play ""{0}"", check if the item is valid and check your internet connection: ";
                    case TranslateLanguage.German: return @"Konnte ""{0}"" nicht spielen, überprüfe, ob das Element gültig ist und überprüfe die Internetverbindung: ";
                    // The Turkish text opens with the quoted placeholder, so for Song the message
                    // starts with the quoted name before any word.
                    case TranslateLanguage.Turkish: return @"""{0}"" oynamadı, şarkı geçerli mi diye kontrol edin ve internet bağlantınızı kontrol edin :";
                    case TranslateLanguage.Spanish: return @"No se puede reproducir ""{0}"", compruebe si el elemento es válido y compruebe su conexión a Internet: ";
                    case TranslateLanguage.French: return @"Impossible de jouer ""{0}"", vérifiez si l'élément est valide et vérifiez votre connexion internet : ";
                    case TranslateLanguage.Italian: return @"Non è possibile riprodurre ""{0}"", controlla se il brano è valido e controlla la connessione Internet: ";
                    default: return @"Couldn't play ""{0}"", check if the item is valid and check your internet connection: ";
                }
            }
        }

        /// <summary>
        /// Short title without punctuation. The longer message with the item name and a trailing
        /// prefix for details is
        /// Couldn_t_play___0____check_if_the_item_is_valid_and_check_your_internet_connection__.
        /// </summary>
        public static string Playback_error
        {
            get
            {
                switch (CurrentLanguage)
                {
                    case TranslateLanguage.English: return @"Playback error";
                    case TranslateLanguage.German: return @"Wiedergabefehler";
                    case TranslateLanguage.Turkish: return @"Çalma hatası";
                    case TranslateLanguage.Spanish: return @"Error de reproducción";
                    case TranslateLanguage.French: return @"Erreur de lecture";
                    case TranslateLanguage.Italian: return @"Errore di riproduzione";
                    default: return @"Playback error";
                }
            }
        }

        /// <summary>
        /// Plain action text. Description_of__ and Couldn_t_get_description__ are the related
        /// prefixes, each ending in a colon and a space.
        /// </summary>
        public static string View_description
        {
            get
            {
                switch (CurrentLanguage)
                {
                    case TranslateLanguage.English: return @"View description";
                    case TranslateLanguage.German: return @"Beschreibung anzeigen";
                    case TranslateLanguage.Turkish: return @"Açıklamayı gör";
                    case TranslateLanguage.Spanish: return @"Ver descripción";
                    case TranslateLanguage.French: return @"Voir la description";
                    case TranslateLanguage.Italian: return @"Vedi descrizione";
                    default: return @"View description";
                }
            }
        }

        /// <summary>
        /// Prefix ending in a colon and a space in each language. French also puts a space before
        /// the colon and uses a typographic apostrophe.
        /// </summary>
        public static string Couldn_t_get_description__
        {
            get
            {
                switch (CurrentLanguage)
                {
                    case TranslateLanguage.English: return @"Couldn't get description: ";
                    case TranslateLanguage.German: return @"Beschreibung konnte nicht geladen werden: ";
                    case TranslateLanguage.Turkish: return @"Açıklama alınamadı: ";
                    case TranslateLanguage.Spanish: return @"No se pudo conseguir una descripción: ";
                    case TranslateLanguage.French: return @"Impossible d’obtenir la description : ";
                    case TranslateLanguage.Italian: return @"Non è stato possibile ottenere una descrizione: ";
                    default: return @"Couldn't get description: ";
                }
            }
        }

        /// <summary>
        /// Prefix with a trailing space: with Song appended, English gives "Description of: Song"
        /// and Turkish "Açıklaması: Song".
        /// </summary>
        public static string Description_of__
        {
            get
            {
                switch (CurrentLanguage)
                {
                    case TranslateLanguage.English: return @"Description of: ";
                    case TranslateLanguage.German: return @"Beschreibung von: ";
                    case TranslateLanguage.Turkish: return @"Açıklaması: ";
                    case TranslateLanguage.Spanish: return @"Descripción de: ";
                    case TranslateLanguage.French: return @"Description de : ";
                    case TranslateLanguage.Italian: return @"Descrizione di: ";
                    default: return @"Description of: ";
                }
            }
        }

        /// <summary>
        /// Plain text with no placeholder for an address. The Italian text leaves out the word web,
        /// which makes it the shortest of the six.
        /// </summary>
        public static string Open_in_web_browser
        {
            get
            {
                switch (CurrentLanguage)
                {
                    case TranslateLanguage.English: return @"Open in web browser";
                    case TranslateLanguage.German: return @"Im Web-Browser öffnen";
                    case TranslateLanguage.Turkish: return @"Web tarayıcısında aç";
                    case TranslateLanguage.Spanish: return @"Abrir en el navegador web";
                    case TranslateLanguage.French: return @"Ouvrir dans le navigateur Web";
                    case TranslateLanguage.Italian: return @"Apri nel browser";
                    default: return @"Open in web browser";
                }
            }
        }

        /// <summary>
        /// The German and Turkish texts leave {0} without quotes, while the other languages wrap it
        /// in them.
        /// </summary>
        public static string Copying___0__
        {
            get
            {
                switch (CurrentLanguage)
                {
                    case TranslateLanguage.English: return @"Copying ""{0}""";
                    // German is the only case ending in a full stop; with Song as the argument it
                    // gives "Song wird kopiert.".
                    case TranslateLanguage.German: return @"{0} wird kopiert.";
                    case TranslateLanguage.Turkish: return @"{0} kopyalanıyor";
                    case TranslateLanguage.Spanish: return @"Copiando ""{0}""";
                    case TranslateLanguage.French: return @"Copier ""{0}""";
                    case TranslateLanguage.Italian: return @"Copia di ""{0}"" in corso";
                    default: return @"Copying ""{0}""";
                }
            }
        }

        /// <summary>
        /// {0} is the item and {1} is its source; the Turkish text puts {1} first, so the arguments
        /// must stay bound by index.
        /// </summary>
        public static string Downloading___0___from_1
        {
            get
            {
                switch (CurrentLanguage)
                {
                    case TranslateLanguage.English: return @"Downloading ""{0}"" from {1}";
                    case TranslateLanguage.German: return @"Herunterladen von ""{0}"" von {1}";
                    case TranslateLanguage.Turkish: return @"{1} içinden ""{0}"" indiriliyor";
                    case TranslateLanguage.Spanish: return @"Descargando ""{0}"" desde {1}";
                    // French is the only case ending in a full stop, so the formatted French line
                    // ends one character later than the others.
                    case TranslateLanguage.French: return @"Télécharger ""{0}"" à partir de {1}.";
                    case TranslateLanguage.Italian: return @"Scaricare ""{0}"" da {1}";
                    default: return @"Downloading ""{0}"" from {1}";
                }
            }
        }

        /// <summary>
        /// Prefix ending in a colon and a space in every branch, so an appended list starts on the
        /// same line unless a line break is inserted before it.
        /// </summary>
        public static string The_following_songs_failed_to_download_or_copy__
        {
            get
            {
                switch (CurrentLanguage)
                {
                    case TranslateLanguage.English: return @"The following songs failed to download or copy: ";
                    case TranslateLanguage.German: return @"Die folgenden Lieder konnten nicht herunterladen oder kopiert werden: ";
                    case TranslateLanguage.Turkish: return @"Aşağıdaki şarkı indirme ya da kopyalama başarısız oldu: ";
                    case TranslateLanguage.Spanish: return @"Las siguientes canciones no se descargaron ni copiaron: ";
                    case TranslateLanguage.French: return @"Les chansons suivantes n'ont pas pu être téléchargées ou copiées : ";
                    case TranslateLanguage.Italian: return @"I seguenti brani non sono state scaricati o copiati: ";
                    default: return @"The following songs failed to download or copy: ";
                }
            }
        }

        /// <summary>
        /// Short title. Unlike the message prefixes near it, it has neither a colon nor a trailing
        /// space.
        /// </summary>
        public static string Errors_during_copy_export
        {
            get
            {
                switch (CurrentLanguage)
                {
                    case TranslateLanguage.English: return @"Errors during export";
                    case TranslateLanguage.German: return @"Fehler beim Exportieren";
                    case TranslateLanguage.Turkish: return @"Dışa aktarma hata";
                    case TranslateLanguage.Spanish: return @"Errores durante la exportación";
                    case TranslateLanguage.French: return @"Erreurs lors de l'exportation";
                    case TranslateLanguage.Italian: return @"Errore durante l'esportazione";
                    default: return @"Errors during export";
                }
            }
        }

        /// <summary>
        /// Sentence without a final stop in every branch; the slash joins copied and downloaded
        /// into one state.
        /// </summary>
        public static string All_items_were_succesfully_copied_downloaded
        {
            get
            {
                switch (CurrentLanguage)
                {
                    case TranslateLanguage.English: return @"All items were successfully copied/downloaded";
                    case TranslateLanguage.German: return @"Alle Lieder wurden erfolgreich kopiert/heruntergeladen";
                    case TranslateLanguage.Turkish: return @"Tüm şarkılar başarıyla kopyalanandı/indirilendı";
                    case TranslateLanguage.Spanish: return @"Todas los elementos se han copiado/descargado correctamente";
                    case TranslateLanguage.French: return @"Tous les éléments ont été copiés/téléchargés avec succès";
                    case TranslateLanguage.Italian: return @"Tutti gli articoli sono stati copiati/scaricati con successo";
                    default: return @"All items were successfully copied/downloaded";
                }
            }
        }

        /// <summary>
        /// Short success title using the same slash form as the other copy and download texts, with
        /// no placeholder.
        /// </summary>
        public static string Copy_Export_succesfull
        {
            get
            {
                switch (CurrentLanguage)
                {
                    case TranslateLanguage.English: return @"Copy/Download successful";
                    case TranslateLanguage.German: return @"Kopieren/Herunterladen erfolgreich";
                    case TranslateLanguage.Turkish: return @"Kopya/Download başarılı";
                    case TranslateLanguage.Spanish: return @"Copiar/Descargar exitoso";
                    case TranslateLanguage.French: return @"Copie/Téléchargement réussi";
                    case TranslateLanguage.Italian: return @"Copiato/scaricato con successo";
                    default: return @"Copy/Download successful";
                }
            }
        }

        /// <summary>
        /// One of four scope texts for copy and download: complete list, filtered list, current
        /// song and selected song. A counted variant covers several selected songs, and only that
        /// one has a placeholder.
        /// </summary>
        public static string Copy_Download_the_complete_list
        {
            get
            {
                switch (CurrentLanguage)
                {
                    case TranslateLanguage.English: return @"Copy/Download the complete list";
                    case TranslateLanguage.German: return @"Kopie/Download der kompletten Liste";
                    case TranslateLanguage.Turkish: return @"Kopya/Download tam listesi";
                    case TranslateLanguage.Spanish: return @"Copiar/Descargar la lista completa";
                    case TranslateLanguage.French: return @"Copier/Télécharger la liste complète";
                    case TranslateLanguage.Italian: return @"Copia/scarica l'elenco completo";
                    default: return @"Copy/Download the complete list";
                }
            }
        }

        /// <summary>
        /// German uses Kopie/Download here and in the complete-list and current-song texts, but
        /// Kopieren/Herunterladen in the selected-song texts, so a search for one form misses the
        /// others.
        /// </summary>
        public static string Copy_Download_the_filtered_list
        {
            get
            {
                switch (CurrentLanguage)
                {
                    case TranslateLanguage.English: return @"Copy/Download the filtered list";
                    case TranslateLanguage.German: return @"Kopie/Download der gefilterten Liste";
                    case TranslateLanguage.Turkish: return @"Kopya/Download süzülmüş liste";
                    case TranslateLanguage.Spanish: return @"Copiar/Descargar la lista filtrada";
                    case TranslateLanguage.French: return @"Copier/Télécharger la liste filtrée";
                    case TranslateLanguage.Italian: return @"Copia/scarica l'elenco filtrato";
                    default: return @"Copy/Download the filtered list";
                }
            }
        }

        /// <summary>
        /// Plain text. The current song is not named in it, so no formatting step is needed.
        /// </summary>
        public static string Copy_Download_the_current_song
        {
            get
            {
                switch (CurrentLanguage)
                {
                    case TranslateLanguage.English: return @"Copy/Download the current song";
                    case TranslateLanguage.German: return @"Kopie/Download des aktuellen Liedes";
                    case TranslateLanguage.Turkish: return @"Kopya/Download çalan şarkı";
                    case TranslateLanguage.Spanish: return @"Copiar/Descargar la canción actual";
                    case TranslateLanguage.French: return @"Copier/Télécharger la chanson actuelle";
                    case TranslateLanguage.Italian: return @"Copia/scarica il brano corrente";
                    default: return @"Copy/Download the current song";
                }
            }
        }

        /// <summary>
        /// Single selected-song form without placeholder; Copy_Download_the_selected_songs___0__ is
        /// the counted form.
        /// </summary>
        public static string Copy_Download_the_selected_song
        {
            get
            {
                switch (CurrentLanguage)
                {
                    case TranslateLanguage.English: return @"Copy/Download the selected song";
                    case TranslateLanguage.German: return @"Kopieren/Herunterladen des ausgewählten Liedes";
                    case TranslateLanguage.Turkish: return @"Kopya/Download seçilen şarkı";
                    case TranslateLanguage.Spanish: return @"Copiar/Descargar la canción seleccionada";
                    case TranslateLanguage.French: return @"Copier/Télécharger la chanson sélectionnée";
                    case TranslateLanguage.Italian: return @"Copia/scarica il brano selezionato";
                    default: return @"Copy/Download the selected song";
                }
            }
        }

        /// <summary>
        /// The count goes inside brackets: 4 gives "Copy/Download the selected songs (4)". The
        /// template has no singular branch, so a count of 1 still uses the plural wording.
        /// </summary>
        public static string Copy_Download_the_selected_songs___0__
        {
            get
            {
                switch (CurrentLanguage)
                {
                    case TranslateLanguage.English: return @"Copy/Download the selected songs ({0})";
                    case TranslateLanguage.German: return @"Kopieren/Herunterladen der ausgewählten Lieder ({0})";
                    case TranslateLanguage.Turkish: return @"Kopya/Download seçilen şarkı ({0})";
                    case TranslateLanguage.Spanish: return @"Copiar/Descargar las canciones seleccionadas ({0})";
                    case TranslateLanguage.French: return @"Copier/Télécharger les chansons sélectionnées ({0})";
                    case TranslateLanguage.Italian: return @"Copia/scarica i brani selezionati ({0})";
                    default: return @"Copy/Download the selected songs ({0})";
                }
            }
        }

        /// <summary>
        /// Single-song form. Like__0__songs puts a bare count before the noun instead of in
        /// brackets.
        /// </summary>
        public static string Like_this_song
        {
            get
            {
                switch (CurrentLanguage)
                {
                    case TranslateLanguage.English: return @"Like this song";
                    case TranslateLanguage.German: return @"Dieses Lied mögen";
                    case TranslateLanguage.Turkish: return @"Bu şarkıyı seviyorum";
                    case TranslateLanguage.Spanish: return @"Me gusta esta canción";
                    case TranslateLanguage.French: return @"Liker cette chanson";
                    case TranslateLanguage.Italian: return @"Metti mi piace a questo brano";
                    default: return @"Like this song";
                }
            }
        }

        /// <summary>
        /// The count sits without brackets: 5 gives "Like 5 songs", while German gives "5 Lieder
        /// mögen" with the count at the start.
        /// </summary>
        public static string Like__0__songs
        {
            get
            {
                switch (CurrentLanguage)
                {
                    case TranslateLanguage.English: return @"Like {0} songs";
                    case TranslateLanguage.German: return @"{0} Lieder mögen";
                    case TranslateLanguage.Turkish: return @"{0} şarkıları seviyorum";
                    case TranslateLanguage.Spanish: return @"Me gustan {0} canciones";
                    case TranslateLanguage.French: return @"Liker {0} chansons";
                    case TranslateLanguage.Italian: return @"Metti mi piace a {0} brani";
                    default: return @"Like {0} songs";
                }
            }
        }

        /// <summary>
        /// Counterpart of Like_this_song. Together with Set_this_song_as_not_rated these make three
        /// single-song rating texts, none with a placeholder.
        /// </summary>
        public static string Dislike_this_song
        {
            get
            {
                switch (CurrentLanguage)
                {
                    case TranslateLanguage.English: return @"Dislike this song";
                    case TranslateLanguage.German: return @"Dieses Lied nicht mögen";
                    case TranslateLanguage.Turkish: return @"Bu şarkıyı sevmediğim";
                    case TranslateLanguage.Spanish: return @"No me gusta esta canción";
                    case TranslateLanguage.French: return @"Disliker cette chanson";
                    case TranslateLanguage.Italian: return @"Metti non mi piace a questo brano";
                    default: return @"Dislike this song";
                }
            }
        }

        /// <summary>
        /// Unbracketed count like Like__0__songs: 3 gives "Dislike 3 songs", and the German case
        /// gives "3 Lieder nicht mögen".
        /// </summary>
        public static string Dislike__0__songs
        {
            get
            {
                switch (CurrentLanguage)
                {
                    case TranslateLanguage.English: return @"Dislike {0} songs";
                    case TranslateLanguage.German: return @"{0} Lieder nicht mögen";
                    case TranslateLanguage.Turkish: return @"{0} şarkıları sevmemek";
                    case TranslateLanguage.Spanish: return @"No me gustan {0} canciones";
                    case TranslateLanguage.French: return @"Disliker {0} chansons";
                    case TranslateLanguage.Italian: return @"Metti non mi piace a {0} brani";
                    default: return @"Dislike {0} songs";
                }
            }
        }

        /// <summary>
        /// Third single-song rating text. FilterUnrated_Content uses the related word unrated for
        /// the filter option.
        /// </summary>
        public static string Set_this_song_as_not_rated
        {
            get
            {
                switch (CurrentLanguage)
                {
                    case TranslateLanguage.English: return @"Set this song as not rated";
                    case TranslateLanguage.German: return @"Dieses Lied als nicht bewertet festlegen";
                    case TranslateLanguage.Turkish: return @"Derecelendirilmemiş olarak bu şarkıyı ayarla";
                    case TranslateLanguage.Spanish: return @"Establecer esta canción como no clasificada";
                    case TranslateLanguage.French: return @"Définissez cette chanson comme non classée";
                    case TranslateLanguage.Italian: return @"Segna questo brano come non valutato";
                    default: return @"Set this song as not rated";
                }
            }
        }

        /// <summary>
        /// Count placeholder with no brackets: 10 gives "Set 10 songs as not rated". In German and
        /// Turkish the count opens the sentence.
        /// </summary>
        public static string Set__0__songs_as_not_rated
        {
            get
            {
                switch (CurrentLanguage)
                {
                    case TranslateLanguage.English: return @"Set {0} songs as not rated";
                    case TranslateLanguage.German: return @"{0} Lieder als nicht bewertet festlegen";
                    case TranslateLanguage.Turkish: return @"{0} şarkıları derecelendirilmemiş olarak ayarla";
                    case TranslateLanguage.Spanish: return @"Establecer {0} canciones como no clasificadas";
                    case TranslateLanguage.French: return @"Définir {0} chansons comme non classées";
                    case TranslateLanguage.Italian: return @"Segna {0} brani come non valutati";
                    default: return @"Set {0} songs as not rated";
                }
            }
        }

        /// <summary>
        /// Caption with no placeholder. PRO_BENEFITS_LinkedPlaylists writes the English term
        /// without the hyphen used here, so a search for one spelling misses the other.
        /// </summary>
        public static string AddLinkedPlaylists_Text
        {
            get
            {
                switch (CurrentLanguage)
                {
                    case TranslateLanguage.English: return @"Add Linked-Playlist";
                    case TranslateLanguage.German: return @"Verknüpfte-Wiedergabeliste hinzufügen";
                    case TranslateLanguage.Turkish: return @"Bağlantılı-Playlist ekle";
                    case TranslateLanguage.Spanish: return @"Añadir lista de reproducción enlazada";
                    case TranslateLanguage.French: return @"Ajouter une liste de lecture liée";
                    case TranslateLanguage.Italian: return @"Aggiungi Linked-Playlist";
                    default: return @"Add Linked-Playlist";
                }
            }
        }

        /// <summary>
        /// Option text without the word only, unlike FilterLiked_Content, FilterDisliked_Content
        /// and FilterUnrated_Content, each of which begins with a word for only in all six
        /// languages.
        /// </summary>
        public static string FilterAllSongs_Content
        {
            get
            {
                switch (CurrentLanguage)
                {
                    case TranslateLanguage.English: return @"All songs";
                    case TranslateLanguage.German: return @"Alle Lieder";
                    case TranslateLanguage.Turkish: return @"Tüm şarkılar";
                    case TranslateLanguage.Spanish: return @"Todas las canciones";
                    case TranslateLanguage.French: return @"Toutes les chansons";
                    case TranslateLanguage.Italian: return @"Tutti i brani";
                    default: return @"All songs";
                }
            }
        }

        /// <summary>
        /// General filter tooltip. The narrower filter tooltips are
        /// FilterLiked_ToolTipService_ToolTip, FilterNewSongs_ToolTipService_ToolTip and
        /// FilterDuration_ToolTipService_ToolTip.
        /// </summary>
        public static string FilterBox_ToolTipService_ToolTip
        {
            get
            {
                switch (CurrentLanguage)
                {
                    case TranslateLanguage.English: return @"Filter songs";
                    case TranslateLanguage.German: return @"Lieder filtern";
                    case TranslateLanguage.Turkish: return @"Filtre şarkıları";
                    case TranslateLanguage.Spanish: return @"Filtrar canciones";
                    case TranslateLanguage.French: return @"Filtrer les chansons";
                    case TranslateLanguage.Italian: return @"Filtra i brani";
                    default: return @"Filter songs";
                }
            }
        }

        /// <summary>
        /// Paired with FilterLiked_Content; both start with a word for only in all six languages
        /// and have no placeholder.
        /// </summary>
        public static string FilterDisliked_Content
        {
            get
            {
                switch (CurrentLanguage)
                {
                    case TranslateLanguage.English: return @"Only disliked songs";
                    case TranslateLanguage.German: return @"Nur nicht gemochte Lieder";
                    case TranslateLanguage.Turkish: return @"Sadece sevilmeyen şarkı ";
                    case TranslateLanguage.Spanish: return @"Sólo canciones que no me gustaban";
                    case TranslateLanguage.French: return @"Seules les chansons dislikées";
                    case TranslateLanguage.Italian: return @"Solo brani a cui hai messo non mi piace";
                    default: return @"Only disliked songs";
                }
            }
        }

        /// <summary>
        /// Option text. FilterLiked_ToolTipService_ToolTip is the tooltip with a different wording
        /// for the same group of songs.
        /// </summary>
        public static string FilterLiked_Content
        {
            get
            {
                switch (CurrentLanguage)
                {
                    case TranslateLanguage.English: return @"Only liked songs";
                    case TranslateLanguage.German: return @"Nur gemochte Lieder";
                    case TranslateLanguage.Turkish: return @"Sadece sevdim şarkılar";
                    case TranslateLanguage.Spanish: return @"Sólo canciones que me gustaban";
                    case TranslateLanguage.French: return @"Seules les chansons likées";
                    case TranslateLanguage.Italian: return @"Solo brani a cui hai messo mi piace";
                    default: return @"Only liked songs";
                }
            }
        }

        /// <summary>
        /// French uses the same borrowed verb as FilterLiked_Content and Like_this_song, so the
        /// liking term reads the same across those texts.
        /// </summary>
        public static string FilterLiked_ToolTipService_ToolTip
        {
            get
            {
                switch (CurrentLanguage)
                {
                    case TranslateLanguage.English: return @"Filter liked songs";
                    case TranslateLanguage.German: return @"Filtere gemochte Lieder";
                    case TranslateLanguage.Turkish: return @"Filtre sevdim şarkıları";
                    case TranslateLanguage.Spanish: return @"Filtrar canciones preferidas";
                    case TranslateLanguage.French: return @"Filtrer les chansons likées";
                    case TranslateLanguage.Italian: return @"Filtra i brani a cui hai messo mi piace";
                    default: return @"Filter liked songs";
                }
            }
        }

        /// <summary>
        /// Tooltip without placeholder. The FilterTime labels that follow each name a fixed span in
        /// words or digits.
        /// </summary>
        public static string FilterNewSongs_ToolTipService_ToolTip
        {
            get
            {
                switch (CurrentLanguage)
                {
                    case TranslateLanguage.English: return @"Filter new songs";
                    case TranslateLanguage.German: return @"Filtere neue Lieder";
                    case TranslateLanguage.Turkish: return @"Filtre yeni şarkılar";
                    case TranslateLanguage.Spanish: return @"Filtrar canciones nuevas";
                    case TranslateLanguage.French: return @"Filtrer les nouvelles chansons";
                    case TranslateLanguage.Italian: return @"Filtra i nuovi brani";
                    default: return @"Filter new songs";
                }
            }
        }
        /// <summary>
        /// The duration-filter labels are fixed text only; the actual time spans are decided
        /// elsewhere, so changing a label here does not change the filter.
        /// </summary>
        public static string FilterTime15Y_Content
        {
            get
            {
                switch (CurrentLanguage)
                {
                    case TranslateLanguage.English: return @"Past 1.5 years";
                    // German writes the fraction with a decimal comma, while English and Italian
                    // use a point. The separator is part of the literal and follows no culture
                    // setting, so 1,5 here stays 1,5.
                    case TranslateLanguage.German: return @"Letzte 1,5 Jahre";
                    case TranslateLanguage.Turkish: return @"Son 1,5 yıl";
                    case TranslateLanguage.Spanish: return @"Últimos 1,5 años";
                    case TranslateLanguage.French: return @"Depuis un an et demi";
                    case TranslateLanguage.Italian: return @"Ultimi 1.5 anni";
                    default: return @"Past 1.5 years";
                }
            }
        }

        /// <summary>
        /// States the span as 24 hours, with those digits in every language, whereas
        /// FilterTime3D_Content spells its number as a word.
        /// </summary>
        public static string FilterTime1D_Content
        {
            get
            {
                switch (CurrentLanguage)
                {
                    case TranslateLanguage.English: return @"Past 24 hours";
                    case TranslateLanguage.German: return @"Letzte 24 Stunden";
                    case TranslateLanguage.Turkish: return @"Son 24 saat";
                    case TranslateLanguage.Spanish: return @"Últimas 24 horas";
                    case TranslateLanguage.French: return @"Depuis 24 heures";
                    case TranslateLanguage.Italian: return @"Ultime 24 ore";
                    default: return @"Past 24 hours";
                }
            }
        }

        /// <summary>
        /// Half a year is written in words in most languages and as six months in French, so only
        /// the French label contains a digit.
        /// </summary>
        public static string FilterTime1HY_Content
        {
            get
            {
                switch (CurrentLanguage)
                {
                    case TranslateLanguage.English: return @"Past half year";
                    case TranslateLanguage.German: return @"Letztes halbe Jahr";
                    case TranslateLanguage.Turkish: return @"Son yarım yıl";
                    case TranslateLanguage.Spanish: return @"Semestre anterior";
                    case TranslateLanguage.French: return @"Depuis 6 mois";
                    case TranslateLanguage.Italian: return @"Ultimo semestre";
                    default: return @"Past half year";
                }
            }
        }

        /// <summary>
        /// One month, named without a numeral in every language.
        /// </summary>
        public static string FilterTime1M_Content
        {
            get
            {
                switch (CurrentLanguage)
                {
                    case TranslateLanguage.English: return @"Past month";
                    case TranslateLanguage.German: return @"Letzten Monat";
                    case TranslateLanguage.Turkish: return @"Son ay";
                    case TranslateLanguage.Spanish: return @"Mes anterior";
                    case TranslateLanguage.French: return @"Depuis un mois";
                    case TranslateLanguage.Italian: return @"Ultimo mese";
                    default: return @"Past month";
                }
            }
        }

        /// <summary>
        /// No numeral in any language. It names three months, between FilterTime1M_Content and
        /// FilterTime1HY_Content in length.
        /// </summary>
        public static string FilterTime1Q_Content
        {
            get
            {
                switch (CurrentLanguage)
                {
                    case TranslateLanguage.English: return @"Past quartal";
                    case TranslateLanguage.German: return @"Letztes Quartal";
                    case TranslateLanguage.Turkish: return @"Son quartal";
                    case TranslateLanguage.Spanish: return @"Pasado quartil";
                    case TranslateLanguage.French: return @"Depuis un trimestre";
                    case TranslateLanguage.Italian: return @"Ultimo quartale";
                    default: return @"Past quartal";
                }
            }
        }

        /// <summary>
        /// One week, with no numeral in any language; FilterTime2W_Content also names its two weeks
        /// in words.
        /// </summary>
        public static string FilterTime1W_Content
        {
            get
            {
                switch (CurrentLanguage)
                {
                    case TranslateLanguage.English: return @"Past week";
                    case TranslateLanguage.German: return @"Letzte Woche";
                    case TranslateLanguage.Turkish: return @"Son hafta";
                    case TranslateLanguage.Spanish: return @"Semana pasada";
                    case TranslateLanguage.French: return @"Depuis une semaine";
                    case TranslateLanguage.Italian: return @"Ultima settimana";
                    default: return @"Past week";
                }
            }
        }

        /// <summary>
        /// One year in words. From FilterTime15Y_Content upwards the spans use digits in every
        /// language except French, which spells them out.
        /// </summary>
        public static string FilterTime1Y_Content
        {
            get
            {
                switch (CurrentLanguage)
                {
                    case TranslateLanguage.English: return @"Past year";
                    case TranslateLanguage.German: return @"Letztes Jahr";
                    case TranslateLanguage.Turkish: return @"Son yıl";
                    case TranslateLanguage.Spanish: return @"Año anterior";
                    case TranslateLanguage.French: return @"Depuis un an";
                    case TranslateLanguage.Italian: return @"Ultimo anno";
                    default: return @"Past year";
                }
            }
        }

        /// <summary>
        /// Digits with a fraction in English, German, Turkish, Spanish and Italian; French writes
        /// deux ans et demi in words.
        /// </summary>
        public static string FilterTime25Y_Content
        {
            get
            {
                switch (CurrentLanguage)
                {
                    case TranslateLanguage.English: return @"Past 2.5 years";
                    case TranslateLanguage.German: return @"Letzte 2,5 Jahre";
                    case TranslateLanguage.Turkish: return @"Son 2.5 yıl";
                    case TranslateLanguage.Spanish: return @"Últimos 2,5 años";
                    case TranslateLanguage.French: return @"Depuis deux ans et demi";
                    case TranslateLanguage.Italian: return @"Ultimi 2.5 anni";
                    default: return @"Past 2.5 years";
                }
            }
        }

        /// <summary>
        /// Two weeks, written in words in every language, unlike the year spans, which use digits.
        /// </summary>
        public static string FilterTime2W_Content
        {
            get
            {
                switch (CurrentLanguage)
                {
                    case TranslateLanguage.English: return @"Past two week";
                    case TranslateLanguage.German: return @"Letzte zwei Wochen";
                    case TranslateLanguage.Turkish: return @"Son iki hafta";
                    case TranslateLanguage.Spanish: return @"Últimas dos semanas";
                    case TranslateLanguage.French: return @"Depuis deux semaines";
                    case TranslateLanguage.Italian: return @"Ultime due settimane";
                    default: return @"Past two week";
                }
            }
        }

        /// <summary>
        /// Whole number of years, so no decimal separator is involved; French again spells the
        /// number.
        /// </summary>
        public static string FilterTime2Y_Content
        {
            get
            {
                switch (CurrentLanguage)
                {
                    case TranslateLanguage.English: return @"Past 2 years";
                    case TranslateLanguage.German: return @"Letzte 2 Jahre";
                    case TranslateLanguage.Turkish: return @"Son 2 yıl";
                    case TranslateLanguage.Spanish: return @"Últimos 2 años";
                    case TranslateLanguage.French: return @"Depuis deux ans";
                    case TranslateLanguage.Italian: return @"Ultimi 2 anni";
                    default: return @"Past 2 years";
                }
            }
        }

        /// <summary>
        /// German and Spanish write 3,5 with a comma; English, Turkish and Italian write 3.5 with a
        /// point.
        /// </summary>
        public static string FilterTime35Y_Content
        {
            get
            {
                switch (CurrentLanguage)
                {
                    case TranslateLanguage.English: return @"Past 3.5 years";
                    case TranslateLanguage.German: return @"Letzte 3,5 Jahre";
                    case TranslateLanguage.Turkish: return @"Son 3.5 yıl";
                    case TranslateLanguage.Spanish: return @"Últimos 3,5 años";
                    case TranslateLanguage.French: return @"Depuis trois ans et demi";
                    case TranslateLanguage.Italian: return @"Ultimi 3.5 anni";
                    default: return @"Past 3.5 years";
                }
            }
        }

        /// <summary>
        /// Three days in words in every language, whereas FilterTime1D_Content uses the digits 24.
        /// </summary>
        public static string FilterTime3D_Content
        {
            get
            {
                switch (CurrentLanguage)
                {
                    case TranslateLanguage.English: return @"Past three days";
                    case TranslateLanguage.German: return @"Letzte drei Tage";
                    case TranslateLanguage.Turkish: return @"Son üç gün";
                    case TranslateLanguage.Spanish: return @"Los últimos tres días";
                    case TranslateLanguage.French: return @"Depuis trois jours";
                    case TranslateLanguage.Italian: return @"Ultimi tre giorni";
                    default: return @"Past three days";
                }
            }
        }

        /// <summary>
        /// Whole years in digits in every language except French, which writes trois ans.
        /// </summary>
        public static string FilterTime3Y_Content
        {
            get
            {
                switch (CurrentLanguage)
                {
                    case TranslateLanguage.English: return @"Past 3 years";
                    case TranslateLanguage.German: return @"Letzte 3 Jahre";
                    case TranslateLanguage.Turkish: return @"Son 3 yıl";
                    case TranslateLanguage.Spanish: return @"Últimos 3 años";
                    case TranslateLanguage.French: return @"Depuis trois ans";
                    case TranslateLanguage.Italian: return @"Ultimi 3 anni";
                    default: return @"Past 3 years";
                }
            }
        }

        /// <summary>
        /// Four and a half years. German, Turkish and Spanish use a comma, English and Italian a
        /// point, and French spells it out.
        /// </summary>
        public static string FilterTime45Y_Content
        {
            get
            {
                switch (CurrentLanguage)
                {
                    case TranslateLanguage.English: return @"Past 4.5 years";
                    case TranslateLanguage.German: return @"Letzte 4,5 Jahre";
                    case TranslateLanguage.Turkish: return @"Son 4,5 yıl";
                    case TranslateLanguage.Spanish: return @"Últimos 4,5 años";
                    case TranslateLanguage.French: return @"Depuis quatre ans et demi";
                    case TranslateLanguage.Italian: return @"Ultimi 4.5 anni";
                    default: return @"Past 4.5 years";
                }
            }
        }

        /// <summary>
        /// Whole years in digits except French, like the other whole-year labels.
        /// </summary>
        public static string FilterTime4Y_Content
        {
            get
            {
                switch (CurrentLanguage)
                {
                    case TranslateLanguage.English: return @"Past 4 years";
                    case TranslateLanguage.German: return @"Letzte 4 Jahre";
                    case TranslateLanguage.Turkish: return @"Son 4 yıl";
                    case TranslateLanguage.Spanish: return @"Últimos 4 años";
                    case TranslateLanguage.French: return @"Depuis quatre ans";
                    case TranslateLanguage.Italian: return @"Ultimi 4 anni";
                    default: return @"Past 4 years";
                }
            }
        }

        /// <summary>
        /// The longest span given as a number of years. FilterTimeDecade_Content names a longer
        /// one.
        /// </summary>
        public static string FilterTime5Y_Content
        {
            get
            {
                switch (CurrentLanguage)
                {
                    case TranslateLanguage.English: return @"Past 5 years";
                    case TranslateLanguage.German: return @"Letzte 5 Jahre";
                    case TranslateLanguage.Turkish: return @"Son 5 yıl";
                    case TranslateLanguage.Spanish: return @"Últimos 5 años";
                    case TranslateLanguage.French: return @"Depuis cinq ans";
                    case TranslateLanguage.Italian: return @"Ultimi 5 anni";
                    default: return @"Past 5 years";
                }
            }
        }

        /// <summary>
        /// Ten years, named as a decade in most languages; Turkish and French say ten years
        /// instead.
        /// </summary>
        public static string FilterTimeDecade_Content
        {
            get
            {
                switch (CurrentLanguage)
                {
                    case TranslateLanguage.English: return @"Past decade";
                    case TranslateLanguage.German: return @"Letztes Jahrzehnt";
                    case TranslateLanguage.Turkish: return @"Son on yıl";
                    case TranslateLanguage.Spanish: return @"Década pasada";
                    case TranslateLanguage.French: return @"Depuis dix ans";
                    case TranslateLanguage.Italian: return @"Ultimo decennio";
                    default: return @"Past decade";
                }
            }
        }

        /// <summary>
        /// Completes the rating filters next to the liked and disliked options. No placeholder.
        /// </summary>
        public static string FilterUnrated_Content
        {
            get
            {
                switch (CurrentLanguage)
                {
                    case TranslateLanguage.English: return @"Only unrated songs";
                    case TranslateLanguage.German: return @"Nur unbewertete Lieder";
                    case TranslateLanguage.Turkish: return @"Sadece derecelendirilmemiş şarkıları";
                    case TranslateLanguage.Spanish: return @"Sólo canciones sin clasificar";
                    case TranslateLanguage.French: return @"Seulement les chansons non notées";
                    case TranslateLanguage.Italian: return @"Solo brani senza valutazione";
                    default: return @"Only unrated songs";
                }
            }
        }

        /// <summary>
        /// Long tooltip whose three control lines each begin with an uppercase label and a colon. A
        /// change to a control name in one language does not reach the others.
        /// </summary>
        public static string HotNotInfoBox_ToolTipService_ToolTip
        {
            get
            {
                switch (CurrentLanguage)
                {
                    // In this verbatim string the blank line and the line breaks are part of the
                    // tooltip layout.
                    case TranslateLanguage.English: return @"If on, the playback won't resume after a song ended. Instead you can decide if you liked the song using following controls:

SKIP PREVIOUS: Unlike and skip to next song
PLAY/PAUSE: Replay the song
SKIP NEXT: Like and skip to next song";
                    case TranslateLanguage.German: return @"Wenn aktiviert, wird die Wiedergabe nach jedem Lied unterbrochen, sodass man die folgenden Steuerelemente verwenden kann um zu entscheiden, ob das Lied einem gefallen hat:

VORHERIGES LIED: Lied nicht mögen und zum nächsten Lied springen
WIEDERGABE/PAUSE: Lied erneut abspielen
NÄCHSTES LIED: Lied mögen und zum nächsten Lied springen";
                    case TranslateLanguage.Turkish: return @"Eğer aktif, şarkı bittikten sonra oynatmaya devam etmez. Bunun yerine şarkı denetimleri kullanarak karar verebilirsiniz:

ÖNCEKI SARKI: Sevme ve atla
DUR/CAL: Şarkıyı yeniden çal
SONRAKI ŞARKI: Sev ve atla";
                    case TranslateLanguage.Spanish: return @"Si está activada, la reproducción no se reanudará después de que termine una canción, sino que puede decidir si le gustó la canción utilizando los siguientes controles:

SALTAR ANTERIOR: No gusta y saltar a la siguiente canción
REPRODUCIR/PAUSA: Reproducir la canción de nuevo
SALTAR SIGUIENTE: Gusta y saltar a la siguiente canción";
                    case TranslateLanguage.French: return @"Si elle est activée, la lecture ne continuera pas après la fin d'un morceau, vous pourrez décider si vous avez aimé ce morceau à l'aide des commandes suivantes:

PRÉCÉDENT: Disliker et aller au morceau suivant
JOUER/PAUSE : Rejouer le morceau
SUIVANT : Liker et aller au morceau suivant";
                    case TranslateLanguage.Italian: return @"Se attiva, la riproduzione non riprenderà dopo la fine di una canzone. Invece puoi decidere se la canzone ti è piaciuta usando i seguenti controlli:

SALTA PRECEDENTE: Metti non mi piace e passa alla canzone successiva
AVVIA/PAUSA: Riproduci di nuovo il brano
SALTA SUCCESSIVO: Metti mi piace e passa alla canzone successiva";
                    default: return @"If on, the playback won't resume after a song ended. Instead you can decide if you liked the song using following controls:

SKIP PREVIOUS: Unlike and skip to next song
PLAY/PAUSE: Replay the song
SKIP NEXT: Like and skip to next song";
                }
            }
        }

        /// <summary>
        /// English, German, Turkish and Italian keep the mode name untranslated, while Spanish and
        /// French translate it; the same split shows in SeparateInfoBox_ToolTipService_ToolTip,
        /// SmoothTransitionBox_ToolTipService_ToolTip and PRO_BENEFITS_HotOrNotMode.
        /// </summary>
        public static string HotNotText_Text
        {
            get
            {
                switch (CurrentLanguage)
                {
                    case TranslateLanguage.English: return @"Hot or Not mode";
                    case TranslateLanguage.German: return @"Hot or Not Modus";
                    case TranslateLanguage.Turkish: return @"Hot or Not modu";
                    case TranslateLanguage.Spanish: return @"Modo caliente o modo no caliente";
                    case TranslateLanguage.French: return @"Mode chaud ou non";
                    case TranslateLanguage.Italian: return @"Modalità Hot or Not";
                    default: return @"Hot or Not mode";
                }
            }
        }

        /// <summary>
        /// Section label with a colon and no trailing space; French has the space before the colon.
        /// </summary>
        public static string Playback_Text
        {
            get
            {
                switch (CurrentLanguage)
                {
                    case TranslateLanguage.English: return @"Playback:";
                    case TranslateLanguage.German: return @"Wiedergabe:";
                    case TranslateLanguage.Turkish: return @"Çalma:";
                    case TranslateLanguage.Spanish: return @"Reproducción:";
                    case TranslateLanguage.French: return @"Lecture :";
                    case TranslateLanguage.Italian: return @"Riproduzione:";
                    default: return @"Playback:";
                }
            }
        }

        /// <summary>
        /// Explains the option named by RealShuffle_Text. Each language names the same online
        /// source of random numbers in the text itself.
        /// </summary>
        public static string RealShuffleInfoBox_ToolTipService_ToolTip
        {
            get
            {
                switch (CurrentLanguage)
                {
                    case TranslateLanguage.English: return @"If on, the shuffle feature will use true random numbers using quantum random number generation by ANU.";
                    case TranslateLanguage.German: return @"Wenn aktiviert, verwendet die Shuffle-Funktion echte Zufallszahlen mithilfe ANU QuantumRNG";
                    case TranslateLanguage.Turkish: return @"Eğer aktif, shuffle özelliği online hizmet ANU QuantumRNG gelen gerçek rasgele sayılar kullanır";
                    case TranslateLanguage.Spanish: return @"Si está activada, la función de aleatorio usará números aleatorios reales del servicio en línea ANU QuantumRNG";
                    case TranslateLanguage.French: return @"Si activé, la fonction de lecture aléatoire utilisera des nombres aléatoires réels provenant du service en ligne ANU QuantumRNG";
                    case TranslateLanguage.Italian: return @"Se attiva, la funzione shuffle utilizzerà i numeri casuali del servizio online ANU QuantumRNG";
                    default: return @"If on, the shuffle feature will use true random numbers using quantum random number generation by ANU.";
                }
            }
        }

        /// <summary>
        /// Plain tooltip. Reset holds the bare verb, and FilterAllSongs_Content the option text for
        /// an unfiltered list.
        /// </summary>
        public static string ResetFilterBox_ToolTipService_ToolTip
        {
            get
            {
                switch (CurrentLanguage)
                {
                    case TranslateLanguage.English: return @"Reset filter";
                    case TranslateLanguage.German: return @"Filter zurücksetzen";
                    case TranslateLanguage.Turkish: return @"Filtreyi Sıfırla";
                    case TranslateLanguage.Spanish: return @"Reiniciar el filtro";
                    case TranslateLanguage.French: return @"Réinitialiser le filtre";
                    case TranslateLanguage.Italian: return @"Resetta filtri";
                    default: return @"Reset filter";
                }
            }
        }

        /// <summary>
        /// The edition name PRO stays in capitals and untranslated in every language; French adds
        /// the word version in front of it.
        /// </summary>
        public static string Sorry__this_feature_requires_PRO
        {
            get
            {
                switch (CurrentLanguage)
                {
                    case TranslateLanguage.English: return @"Sorry, this feature requires PRO";
                    case TranslateLanguage.German: return @"Entschuldigung, diese Funktion erfordert PRO";
                    case TranslateLanguage.Turkish: return @"Üzgünüz, bu özellik için PRO gerekir";
                    case TranslateLanguage.Spanish: return @"Lo sentimos, esta función requiere PRO";
                    case TranslateLanguage.French: return @"Désolé, cette fonctionnalité nécessite la version PRO";
                    case TranslateLanguage.Italian: return @"Spiacente, questa funzione richiede PRO";
                    default: return @"Sorry, this feature requires PRO";
                }
            }
        }

        /// <summary>
        /// Caption with no store named; German keeps the English word Store.
        /// </summary>
        public static string Open_store
        {
            get
            {
                switch (CurrentLanguage)
                {
                    case TranslateLanguage.English: return @"Open store";
                    case TranslateLanguage.German: return @"Öffne Store";
                    case TranslateLanguage.Turkish: return @"Mağaza aç";
                    case TranslateLanguage.Spanish: return @"Abrir tienda";
                    case TranslateLanguage.French: return @"Magasin ouvert";
                    case TranslateLanguage.Italian: return @"Apri store";
                    default: return @"Open store";
                }
            }
        }

        /// <summary>
        /// The rule that 0 means no timeout exists only as text, so if the settings code changes
        /// that rule, all seven branches here need editing to match.
        /// </summary>
        public static string HotNotTimeoutBox_ToolTipService_ToolTip
        {
            get
            {
                switch (CurrentLanguage)
                {
                    // The text tells the user that 0 means no timeout; the value itself is handled
                    // by the code that reads the setting.
                    case TranslateLanguage.English: return @"Time in seconds after the next song will be played automatically (0=infinite)";
                    case TranslateLanguage.German: return @"Zeit in Sekunden, nachdem das nächste Lied automatisch abgespielt wird (0 = unendlich)";
                    case TranslateLanguage.Turkish: return @"Sıradaki şarkıyı otomatik olarak oynadı sonra saniye cinsinden (0 = sınırsız)";
                    case TranslateLanguage.Spanish: return @"El tiempo en segundos después de la siguiente canción se reproducirá automáticamente (0=infinito)";
                    case TranslateLanguage.French: return @"Temps en secondes avant la lecture du morceau suivant (0=infini)";
                    case TranslateLanguage.Italian: return @"Tempo in secondi dopo il quale il brano successivo verrà riprodotto automaticamente (0=infinito)";
                    default: return @"Time in seconds after the next song will be played automatically (0=infinite)";
                }
            }
        }

        /// <summary>
        /// Starts with the hook arrow, a non-ASCII symbol present in all seven branches. English,
        /// German, Turkish and Italian share the English word after it.
        /// </summary>
        public static string HotNotTimeoutText_Text
        {
            get
            {
                switch (CurrentLanguage)
                {
                    case TranslateLanguage.English: return @"↪ Timeout";
                    case TranslateLanguage.German: return @"↪ Timeout";
                    case TranslateLanguage.Turkish: return @"↪ Timeout";
                    case TranslateLanguage.Spanish: return @"↪ Tiempo acabado";
                    case TranslateLanguage.French: return @"↪ Délai d'attente";
                    case TranslateLanguage.Italian: return @"↪ Timeout";
                    default: return @"↪ Timeout";
                }
            }
        }

        /// <summary>
        /// Caption only: no link is part of the text, so opening the policy is left to whatever
        /// shows the caption.
        /// </summary>
        public static string PrivacyPolicy_Content
        {
            get
            {
                switch (CurrentLanguage)
                {
                    case TranslateLanguage.English: return @"Privacy Policy";
                    case TranslateLanguage.German: return @"Datenschutzerklärung";
                    case TranslateLanguage.Turkish: return @"Gizlilik Politikası";
                    case TranslateLanguage.Spanish: return @"Política de privacidad";
                    case TranslateLanguage.French: return @"Politique de confidentialité";
                    case TranslateLanguage.Italian: return @"Informativa sulla privacy";
                    default: return @"Privacy Policy";
                }
            }
        }

        /// <summary>
        /// Prefix for appended file names. German marks the optional plural with brackets in two
        /// words, and most languages end in a space after the colon.
        /// </summary>
        public static string Couldn_t_add_file_s___
        {
            get
            {
                switch (CurrentLanguage)
                {
                    case TranslateLanguage.English: return @"Couldn't add file(s): ";
                    case TranslateLanguage.German: return @"Datei(en) konnte(n) nicht hinzugefügt werden: ";
                    case TranslateLanguage.Turkish: return @"Dosyalar eklenemedi: ";
                    case TranslateLanguage.Spanish: return @"No se pudieron agregar los siguientes archivos: ";
                    case TranslateLanguage.French: return @"Impossible d'ajouter des fichiers : ";
                    case TranslateLanguage.Italian: return @"Non è stato possibile aggiungere il/i file: ";
                    default: return @"Couldn't add file(s): ";
                }
            }
        }

        /// <summary>
        /// Two sentences ending in a colon and a space, so an appended detail follows on the same
        /// line.
        /// </summary>
        public static string Export_failed
        {
            get
            {
                switch (CurrentLanguage)
                {
                    case TranslateLanguage.English: return @"Export failed. Maybe your device doesn't support this: ";
                    case TranslateLanguage.German: return @"Fehler beim Exportieren. Vielleicht wird diese Funtion von Ihrem Gerät nicht unterstützt: ";
                    case TranslateLanguage.Turkish: return @"Verme işlemi başarısız oldu. Belki bu aygıt bu özelliği desteklemez: ";
                    case TranslateLanguage.Spanish: return @"Fallo en la exportación. Tal vez su dispositivo no soporta esto: ";
                    case TranslateLanguage.French: return @"L'export a échoué. Peut-être que votre appareil ne le supporte pas : ";
                    case TranslateLanguage.Italian: return @"Esportazione fallita. Forse il tuo dispositivo non supporta questa funzione: ";
                    default: return @"Export failed. Maybe your device doesn't support this: ";
                }
            }
        }

        /// <summary>
        /// Same shape as Export_failed, ending in a colon and a space for an appended detail.
        /// </summary>
        public static string Adding_folder_failed
        {
            get
            {
                switch (CurrentLanguage)
                {
                    case TranslateLanguage.English: return @"Adding folder failed. Maybe your device doesn't support this: ";
                    case TranslateLanguage.German: return @"Fehler beim Hinzufügen von Ordner. Vielleicht wird diese Funtion von Ihrem Gerät nicht unterstützt: ";
                    case TranslateLanguage.Turkish: return @"Klasör ekleme başarısız oldu. Belki bu aygıt bu özelliği desteklemez: ";
                    case TranslateLanguage.Spanish: return @"Puede que su dispositivo no sea compatible con esta opción: ";
                    case TranslateLanguage.French: return @"L'ajout d'un dossier a échoué. Peut-être que votre appareil ne le prend pas en charge : ";
                    case TranslateLanguage.Italian: return @"L'aggiunta della cartella è fallita. Forse il dispositivo non supporta questa funzione: ";
                    default: return @"Adding folder failed. Maybe your device doesn't support this: ";
                }
            }
        }

        /// <summary>
        /// As with the timeout tooltip, the meaning of 0 exists only as text; the limit itself is a
        /// number handled outside this class.
        /// </summary>
        public static string YoutubeMaxLimitBox_ToolTipService_ToolTip
        {
            get
            {
                switch (CurrentLanguage)
                {
                    // The text tells the user that 0 means no limit.
                    case TranslateLanguage.English: return @"Maximum number of videos which will be fetched per source (0=infinite)";
                    case TranslateLanguage.German: return @"Maximale Anzahl von Videos, die pro Quelle abgerufen werden (0 = unendlich)";
                    case TranslateLanguage.Turkish: return @"Kaynak başına getirilen videolar en fazla sayısı (0 = sınırsız)";
                    case TranslateLanguage.Spanish: return @"Número máximo de vídeos que se obtendrán por fuente (0=infinito)";
                    case TranslateLanguage.French: return @"Nombre maximum de vidéos qui seront récupérées par source (0=infini)";
                    case TranslateLanguage.Italian: return @"Numero massimo di video che saranno recuperati per fonte (0=infinito)";
                    default: return @"Maximum number of videos which will be fetched per source (0=infinite)";
                }
            }
        }

        /// <summary>
        /// Short label with no colon. The service name keeps its own spelling in every language.
        /// </summary>
        public static string YoutubeMaxLimitText_Text
        {
            get
            {
                switch (CurrentLanguage)
                {
                    case TranslateLanguage.English: return @"YouTube fetch limit";
                    case TranslateLanguage.German: return @"YouTube-Abruflimit";
                    case TranslateLanguage.Turkish: return @"YouTube getirme sınırı";
                    case TranslateLanguage.Spanish: return @"Límite de obtención de YouTube";
                    case TranslateLanguage.French: return @"Limite de récupération sur YouTube";
                    case TranslateLanguage.Italian: return @"Limite di recupero YouTube";
                    default: return @"YouTube fetch limit";
                }
            }
        }

        /// <summary>
        /// Tooltip naming the video service. No channel name is inserted, so it reads the same for
        /// any channel.
        /// </summary>
        public static string ChannelBox_ToolTipService_ToolTip
        {
            get
            {
                switch (CurrentLanguage)
                {
                    case TranslateLanguage.English: return @"Visit the YouTube channel";
                    case TranslateLanguage.German: return @"Besuche den YouTube-Kanal";
                    case TranslateLanguage.Turkish: return @"YouTube kanalı ziyaret edin";
                    case TranslateLanguage.Spanish: return @"Visitar el canal de YouTube";
                    case TranslateLanguage.French: return @"Visitez la chaine YouTube";
                    case TranslateLanguage.Italian: return @"Visita il canale YouTube";
                    default: return @"Visit the YouTube channel";
                }
            }
        }

        /// <summary>
        /// Explains the option named by SeparateText_Text and names the two per-playlist settings,
        /// shuffle mode and Hot or Not mode.
        /// </summary>
        public static string SeparateInfoBox_ToolTipService_ToolTip
        {
            get
            {
                switch (CurrentLanguage)
                {
                    case TranslateLanguage.English: return @"If on, each playlist has its own playback settings which are the shuffle mode and the hot or not mode.";
                    case TranslateLanguage.German: return @"Wenn aktiviert, verfügt jede Wiedergabeliste über eigene Wiedergabeeinstellungen wie den Zufallsmodus und den Hot or Not Modus.";
                    case TranslateLanguage.Turkish: return @"Eğer aktif, her çalma listesinin ayrı shuffle modu ve Hot or Not ayarları vardır.";
                    case TranslateLanguage.Spanish: return @"Si está activada, cada lista de reproducción tiene su propia configuración de reproducción, que es el modo aleatorio y el modo caliente o no.";
                    case TranslateLanguage.French: return @"Si activé, chaque liste de lecture a ses propres paramètres de lecture, qui sont le mode lecture aléatoire et le mode chaud ou non.";
                    case TranslateLanguage.Italian: return @"Se attiva, ogni playlist ha le proprie impostazioni di riproduzione che sono la modalità shuffle e la modalità Hot or Not";
                    default: return @"If on, each playlist has its own playback settings which are the shuffle mode and the hot or not mode.";
                }
            }
        }

        /// <summary>
        /// Label with no colon. SeparateInfoBox_ToolTipService_ToolTip carries the explanation.
        /// </summary>
        public static string SeparateText_Text
        {
            get
            {
                switch (CurrentLanguage)
                {
                    case TranslateLanguage.English: return @"Separate playback setting";
                    case TranslateLanguage.German: return @"Separate Wiedergabeeinstellungen";
                    case TranslateLanguage.Turkish: return @"Ayrı çalma ayarı";
                    case TranslateLanguage.Spanish: return @"Ajuste separado de la reproducción";
                    case TranslateLanguage.French: return @"Réglage de lecture séparé";
                    case TranslateLanguage.Italian: return @"Impostazione di riproduzione separata";
                    default: return @"Separate playback setting";
                }
            }
        }

        /// <summary>
        /// {0} and {1} are joined by a word that depends on the language; Turkish uses a dash
        /// instead.
        /// </summary>
        public static string _0__by__1_
        {
            get
            {
                switch (CurrentLanguage)
                {
                    // With Song and Band as arguments this gives "Song by Band", and the Turkish
                    // case gives "Song - Band".
                    case TranslateLanguage.English: return @"{0} by {1}";
                    case TranslateLanguage.German: return @"{0} von {1}";
                    case TranslateLanguage.Turkish: return @"{0} - {1}";
                    case TranslateLanguage.Spanish: return @"{0} por {1}";
                    case TranslateLanguage.French: return @"{0} de {1}";
                    case TranslateLanguage.Italian: return @"{0} di {1}";
                    default: return @"{0} by {1}";
                }
            }
        }

        /// <summary>
        /// With Song as {0} and a path as {1}, English gives the quoted Song on the first line,
        /// then a blank line, the path alone, another blank line and the request to reopen. The
        /// line breaks are whatever the source file uses.
        /// </summary>
        public static string AccesFileErrorMessage
        {
            get
            {
                switch (CurrentLanguage)
                {
                    // {0} is the song and {1} is the location; the blank lines around {1} put the
                    // location on a line of its own.
                    case TranslateLanguage.English: return @"Couldn't access the song ""{0}"" which was located at:

{1}

Please open the file again to regain access.";
                    case TranslateLanguage.German: return @"Konnte nicht zugreifen auf das Lied ""{0}"":

{1}

Bitte öffnen Sie die Datei erneut um wieder Zugriff zu erhalten.";
                    case TranslateLanguage.Turkish: return @"Bulunan ""{0}"" şarkısına erişilemedi:

{1}

Erişiminizi tekrar kazanmak için lütfen dosyayı tekrar açın.";
                    case TranslateLanguage.Spanish: return @"No se pudo acceder a la canción ""{0}"" que se encontraba en: 

{1}

Por favor, abra el archivo de nuevo para volver a tener acceso.";
                    case TranslateLanguage.French: return @"Impossible d'accéder à la chanson ""{0}"" qui se trouvait à:

{1}

Veuillez rouvrir le fichier pour y accéder.";
                    case TranslateLanguage.Italian: return @"Non è stato possibile accedere al brano ""{0}"" che si trovava in:

{1}

Si prega di riaprire il file per riottenere l'accesso.";
                    default: return @"Couldn't access the song ""{0}"" which was located at:

{1}

Please open the file again to regain access.";
                }
            }
        }

        /// <summary>
        /// Short text without punctuation. AccesFileErrorMessage holds the longer message with the
        /// song and its location.
        /// </summary>
        public static string Couldn_t_access_file
        {
            get
            {
                switch (CurrentLanguage)
                {
                    case TranslateLanguage.English: return @"Couldn't access file";
                    case TranslateLanguage.German: return @"Auf die Datei konnte nicht zugegriffen werden";
                    case TranslateLanguage.Turkish: return @"Dosyaya erişilemedi";
                    case TranslateLanguage.Spanish: return @"No se pudo acceder al archivo";
                    case TranslateLanguage.French: return @"Impossible d'accéder au fichier";
                    case TranslateLanguage.Italian: return @"Impossibile accedere al file";
                    default: return @"Couldn't access file";
                }
            }
        }

        /// <summary>
        /// Same layout as AccesFileErrorMessage: {0} is the quoted song and {1} the folder, set off
        /// by blank lines, so with a folder path as {1} the path stands alone between them.
        /// </summary>
        public static string AccessFolderErrorMessage
        {
            get
            {
                switch (CurrentLanguage)
                {
                    case TranslateLanguage.English: return @"Couldn't access the parent folder of the song ""{0}"" which parent folder was located at:

{1}

Please open the parent folder again to regain access.";
                    case TranslateLanguage.German: return @"Konnte nicht auf den übergeordneten Ordner von ""{0}"" zugreifen:

{1}

Bitte öffnen Sie den übergeordneten Ordner erneut um wieder Zugriff zu erhalten.";
                    case TranslateLanguage.Turkish: return @"Üst klasörün bulunduğu ""{0}"" şarkısının üst klasörüne erişilemedi:

{1}

Erişimi tekrar kazanmak için lütfen üst klasörü tekrar açın.";
                    case TranslateLanguage.Spanish: return @"No se ha podido acceder a la carpeta principal de la canción ""{0}"" en la que se encontraba la carpeta principal: 

{1}

Por favor, abra de nuevo la carpeta principal para recuperar el acceso.";
                    case TranslateLanguage.French: return @"Impossible d'accéder au dossier parent du morceau ""{0}"", dossier se trouvant à :

{1}

Veuillez ouvrir à nouveau le dossier parent pour y accéder à nouveau.";
                    case TranslateLanguage.Italian: return @"Non è stato possibile accedere alla cartella del brano ""{0}"", la quale si trova in:

{1}

Aprire nuovamente la cartella per riottenere l'accesso.";
                    default: return @"Couldn't access the parent folder of the song ""{0}"" which parent folder was located at:

{1}

Please open the parent folder again to regain access.";
                }
            }
        }

        /// <summary>
        /// Short text without punctuation, the folder counterpart of Couldn_t_access_file.
        /// </summary>
        public static string Couldn_t_access_parent_folder
        {
            get
            {
                switch (CurrentLanguage)
                {
                    case TranslateLanguage.English: return @"Couldn't access parent folder";
                    case TranslateLanguage.German: return @"Auf den übergeordneten Ordner konnte nicht zugegriffen werden";
                    case TranslateLanguage.Turkish: return @"Üst klasöre erişilemedi";
                    case TranslateLanguage.Spanish: return @"No se pudo acceder a la carpeta principal";
                    case TranslateLanguage.French: return @"Impossible d'accéder au dossier parent";
                    case TranslateLanguage.Italian: return @"Impossibile accedere alla cartella";
                    default: return @"Couldn't access parent folder";
                }
            }
        }

        /// <summary>
        /// No placeholder. Move_file_to__0_ and Move_files___0___to__1_ are the forms that name the
        /// target.
        /// </summary>
        public static string Move_files_to_folder
        {
            get
            {
                switch (CurrentLanguage)
                {
                    case TranslateLanguage.English: return @"Move files to folder";
                    case TranslateLanguage.German: return @"Dateien in Ordner verschieben";
                    case TranslateLanguage.Turkish: return @"Dosyaları klasöre taşı";
                    case TranslateLanguage.Spanish: return @"Mover archivos a una carpeta";
                    case TranslateLanguage.French: return @"Déplacer les fichiers dans le dossier";
                    case TranslateLanguage.Italian: return @"Sposta i file nella cartella";
                    default: return @"Move files to folder";
                }
            }
        }

        /// <summary>
        /// {0} is the target: Music gives "Move file to Music". Turkish gives "Dosyayı taşı:
        /// Music", with a colon before the target instead of a preposition.
        /// </summary>
        public static string Move_file_to__0_
        {
            get
            {
                switch (CurrentLanguage)
                {
                    case TranslateLanguage.English: return @"Move file to {0}";
                    case TranslateLanguage.German: return @"Verschiebe Datei in {0}";
                    case TranslateLanguage.Turkish: return @"Dosyayı taşı: {0}";
                    case TranslateLanguage.Spanish: return @"Mover archivo a {0}";
                    case TranslateLanguage.French: return @"Déplacer le fichier vers {0}";
                    case TranslateLanguage.Italian: return @"Sposta il file in {0}";
                    default: return @"Move file to {0}";
                }
            }
        }

        /// <summary>
        /// {0} is the count and {1} the target: 5 and Music give "Move files (5) to Music".
        /// </summary>
        public static string Move_files___0___to__1_
        {
            get
            {
                switch (CurrentLanguage)
                {
                    case TranslateLanguage.English: return @"Move files ({0}) to {1}";
                    case TranslateLanguage.German: return @"Verschiebe Dateien ({0}) in {1}";
                    // The Turkish text puts {1} before {0}.
                    case TranslateLanguage.Turkish: return @"{1} dosyaları ({0}) taşımak";
                    case TranslateLanguage.Spanish: return @"Mover archivos ({0}) a {1}";
                    case TranslateLanguage.French: return @"Déplacer les fichiers ({0}) vers {1}";
                    case TranslateLanguage.Italian: return @"Sposta i file ({0}) in {1}";
                    default: return @"Move files ({0}) to {1}";
                }
            }
        }

        /// <summary>
        /// Ends with a colon and no trailing space in every branch, unlike
        /// The_following_songs_failed_to_download_or_copy__, so appended names follow without a gap
        /// unless a space or line break is added.
        /// </summary>
        public static string FilesMoveErrorMessage
        {
            get
            {
                switch (CurrentLanguage)
                {
                    case TranslateLanguage.English: return @"The following songs couldn't be moved:";
                    case TranslateLanguage.German: return @"Die folgenden Songs konnten nicht verschoben werden:";
                    case TranslateLanguage.Turkish: return @"Aşağıdaki şarkılar taşınmış olamadı:";
                    case TranslateLanguage.Spanish: return @"Las siguientes canciones no se podían mover:";
                    case TranslateLanguage.French: return @"Les chansons suivantes n'ont pas pu être déplacées :";
                    case TranslateLanguage.Italian: return @"Le seguenti canzoni non possono essere spostate:";
                    default: return @"The following songs couldn't be moved:";
                }
            }
        }

        /// <summary>
        /// Short title with no colon, worded like Errors_during_copy_export in English.
        /// </summary>
        public static string FilesMoveErrorTitle
        {
            get
            {
                switch (CurrentLanguage)
                {
                    case TranslateLanguage.English: return @"Errors during moving";
                    case TranslateLanguage.German: return @"Fehler beim Verschieben";
                    case TranslateLanguage.Turkish: return @"Taşıma hata";
                    case TranslateLanguage.Spanish: return @"Errores durante el translado";
                    case TranslateLanguage.French: return @"Erreurs lors du déplacement";
                    case TranslateLanguage.Italian: return @"Errori durante lo spostamento";
                    default: return @"Errors during moving";
                }
            }
        }

        /// <summary>
        /// The bracketed PRO marker is part of every literal, so removing it means editing all
        /// seven branches; Italian keeps the English feature name.
        /// </summary>
        public static string Smooth_Transition__PRO_
        {
            get
            {
                switch (CurrentLanguage)
                {
                    case TranslateLanguage.English: return @"Smooth-Transition (PRO)";
                    case TranslateLanguage.German: return @"Sanfter Übergang (PRO)";
                    case TranslateLanguage.Turkish: return @"Yumuşak geçiş (PRO)";
                    case TranslateLanguage.Spanish: return @"Transición suave (PRO)";
                    case TranslateLanguage.French: return @"Transition en douceur (version PRO)";
                    case TranslateLanguage.Italian: return @"Smooth-Transition (PRO)";
                    default: return @"Smooth-Transition (PRO)";
                }
            }
        }

        /// <summary>
        /// The options for 3, 5, 10 and 15 seconds and NoTransition_Content form one set. The
        /// number in each label is text only and is not parsed anywhere in this class.
        /// </summary>
        public static string FiveSeconds_Content
        {
            get
            {
                switch (CurrentLanguage)
                {
                    case TranslateLanguage.English: return @"5 seconds";
                    case TranslateLanguage.German: return @"5 Sekunden";
                    case TranslateLanguage.Turkish: return @"5 saniye";
                    case TranslateLanguage.Spanish: return @"5 segundos";
                    case TranslateLanguage.French: return @"5 secondes";
                    case TranslateLanguage.Italian: return @"5 secondi";
                    default: return @"5 seconds";
                }
            }
        }

        /// <summary>
        /// Fifteen seconds in digits in every language; only the unit word changes.
        /// </summary>
        public static string FiveteenSeconds_Content
        {
            get
            {
                switch (CurrentLanguage)
                {
                    case TranslateLanguage.English: return @"15 seconds";
                    case TranslateLanguage.German: return @"15 Sekunden";
                    case TranslateLanguage.Turkish: return @"15 saniye";
                    case TranslateLanguage.Spanish: return @"15 segundos";
                    case TranslateLanguage.French: return @"15 secondes";
                    case TranslateLanguage.Italian: return @"15 secondi";
                    default: return @"15 seconds";
                }
            }
        }

        /// <summary>
        /// The option of the set that carries no number.
        /// </summary>
        public static string NoTransition_Content
        {
            get
            {
                switch (CurrentLanguage)
                {
                    case TranslateLanguage.English: return @"No transition";
                    case TranslateLanguage.German: return @"Kein Übergang";
                    case TranslateLanguage.Turkish: return @"Hiçbir geçiş";
                    case TranslateLanguage.Spanish: return @"Sin transición";
                    case TranslateLanguage.French: return @"Pas de transition";
                    case TranslateLanguage.Italian: return @"Nessuna transizione";
                    default: return @"No transition";
                }
            }
        }

        /// <summary>
        /// Ten seconds, in digits in every language.
        /// </summary>
        public static string TenSeconds_Content
        {
            get
            {
                switch (CurrentLanguage)
                {
                    case TranslateLanguage.English: return @"10 seconds";
                    case TranslateLanguage.German: return @"10 Sekunden";
                    case TranslateLanguage.Turkish: return @"10 saniye";
                    case TranslateLanguage.Spanish: return @"10 segundos";
                    case TranslateLanguage.French: return @"10 secondes";
                    case TranslateLanguage.Italian: return @"10 secondi";
                    default: return @"10 seconds";
                }
            }
        }

        /// <summary>
        /// Three seconds, the shortest span in the set. Turkish keeps the singular unit after a
        /// numeral, as in the other second labels.
        /// </summary>
        public static string ThreeSeconds_Content
        {
            get
            {
                switch (CurrentLanguage)
                {
                    case TranslateLanguage.English: return @"3 seconds";
                    case TranslateLanguage.German: return @"3 Sekunden";
                    case TranslateLanguage.Turkish: return @"3 saniye";
                    case TranslateLanguage.Spanish: return @"3 segundos";
                    case TranslateLanguage.French: return @"3 secondes";
                    case TranslateLanguage.Italian: return @"3 secondi";
                    default: return @"3 seconds";
                }
            }
        }

        /// <summary>
        /// States that smooth transitions do not work together with the Hot or Not mode. Nothing in
        /// this class enforces that; it is only text.
        /// </summary>
        public static string SmoothTransitionBox_ToolTipService_ToolTip
        {
            get
            {
                switch (CurrentLanguage)
                {
                    case TranslateLanguage.English: return @"Smoothly transitions between songs. Does not work in combination with the Hot or Not mode.";
                    case TranslateLanguage.German: return @"Sanfte Übergänge zwischen Songs. Funktioniert nicht in Verbindung mit dem Hot or Not-Modus.";
                    case TranslateLanguage.Turkish: return @"Şarkılar arasındaki yumuşak geçişler. Hot or Not modu ile birlikte çalışmaz.";
                    case TranslateLanguage.Spanish: return @"Transición suave entre canciones. No funciona en combinación con el modo Caliente o No.";
                    case TranslateLanguage.French: return @"L’option transition en douceur ne fonctionne pas en combinaison avec le mode chaud ou non.";
                    case TranslateLanguage.Italian: return @"Transizioni fluide da una canzone all'altra. Non funziona in combinazione con la modalità Hot o Not.";
                    default: return @"Smoothly transitions between songs. Does not work in combination with the Hot or Not mode.";
                }
            }
        }

        /// <summary>
        /// Plain heading with no count and no colon.
        /// </summary>
        public static string Playing_songs
        {
            get
            {
                switch (CurrentLanguage)
                {
                    case TranslateLanguage.English: return @"Playing songs";
                    case TranslateLanguage.German: return @"Ungespielte Lieder";
                    case TranslateLanguage.Turkish: return @"Yürütülmemiş şarkılar";
                    case TranslateLanguage.Spanish: return @"Reproducción de canciones";
                    case TranslateLanguage.French: return @"Jouer des chansons";
                    case TranslateLanguage.Italian: return @"Riproduzione di brani in corso";
                    default: return @"Playing songs";
                }
            }
        }

        /// <summary>
        /// Prefix ending in a colon and a space in most languages, so an appended folder name
        /// follows after one space: Music gives "Current folder: Music".
        /// </summary>
        public static string Current_folder__
        {
            get
            {
                switch (CurrentLanguage)
                {
                    case TranslateLanguage.English: return @"Current folder: ";
                    case TranslateLanguage.German: return @"Aktueller Ordner: ";
                    case TranslateLanguage.Turkish: return @"Geçerli klasör:";
                    case TranslateLanguage.Spanish: return @"Carpeta actual: ";
                    case TranslateLanguage.French: return @"Dossier en cours : ";
                    case TranslateLanguage.Italian: return @"Cartella corrente: ";
                    default: return @"Current folder: ";
                }
            }
        }

        /// <summary>
        /// Prefix with a colon and, in most languages, a trailing space: Title appended gives
        /// "Current sort mode: Title" in English.
        /// </summary>
        public static string CurrentSortMode
        {
            get
            {
                switch (CurrentLanguage)
                {
                    case TranslateLanguage.English: return @"Current sort mode: ";
                    case TranslateLanguage.German: return @"Aktuelle Sortierung: ";
                    case TranslateLanguage.Turkish: return @"Geçerli sıralama modu:";
                    case TranslateLanguage.Spanish: return @"Modo de clasificación actual: ";
                    case TranslateLanguage.French: return @"Mode de tri actuel : ";
                    case TranslateLanguage.Italian: return @"Modalità di ordinamento corrente: ";
                    default: return @"Current sort mode: ";
                }
            }
        }

        /// <summary>
        /// Option label with no colon and no placeholder.
        /// </summary>
        public static string HideAlbumArtOnLockscreen
        {
            get
            {
                switch (CurrentLanguage)
                {
                    case TranslateLanguage.English: return @"Hide album art on lock screen";
                    case TranslateLanguage.German: return @"Verstecke Albumbild im Sperrbilschirm";
                    case TranslateLanguage.Turkish: return @"Kilit ekranında albüm kapağını gizle";
                    case TranslateLanguage.Spanish: return @"Ocultar carátulas de álbum en la pantalla de bloqueo";
                    case TranslateLanguage.French: return @"Masquer les pochettes d'album sur l'écran de verrouillage";
                    case TranslateLanguage.Italian: return @"Nascondi copertina su schermo di blocco";
                    default: return @"Hide album art on lock screen";
                }
            }
        }

        /// <summary>
        /// Prompt ending in a colon without trailing space. InvertSortingButton_Content and the
        /// radio button captions hold the texts for the two choices it names.
        /// </summary>
        public static string SelectSortMode
        {
            get
            {
                switch (CurrentLanguage)
                {
                    case TranslateLanguage.English: return @"Select the sort mode or invert the sort direction:";
                    case TranslateLanguage.German: return @"Wähle Sortierung oder ändere die Sortierrichtung:";
                    case TranslateLanguage.Turkish: return @"Sıralama modunu seçin veya sıralama yönünü tersine çevirin:";
                    case TranslateLanguage.Spanish: return @"Seleccione el modo de clasificación o invierta la dirección de clasificación:";
                    case TranslateLanguage.French: return @"Sélectionnez le mode de tri ou inversez le sens de tri :";
                    case TranslateLanguage.Italian: return @"Seleziona la modalità di ordinamento o inverti la direzione di ordinamento:";
                    default: return @"Select the sort mode or invert the sort direction:";
                }
            }
        }

        /// <summary>
        /// Plain caption; Storage holds the bare noun.
        /// </summary>
        public static string SelectStorage
        {
            get
            {
                switch (CurrentLanguage)
                {
                    case TranslateLanguage.English: return @"Select storage";
                    case TranslateLanguage.German: return @"Speicher auswählen";
                    case TranslateLanguage.Turkish: return @"Depolama alanını seçin";
                    case TranslateLanguage.Spanish: return @"Seleccionar almacenamiento";
                    case TranslateLanguage.French: return @"Sélectionner le stockage";
                    case TranslateLanguage.Italian: return @"Seleziona la memoria";
                    default: return @"Select storage";
                }
            }
        }

        /// <summary>
        /// One of three autoplay options: Bluetooth audio, headphone and on launch. In most
        /// languages they share the prefix before the colon, and Italian keeps the English word
        /// Autoplay.
        /// </summary>
        public static string AutostartBluetooth
        {
            get
            {
                switch (CurrentLanguage)
                {
                    case TranslateLanguage.English: return @"Autoplay: Bluetooth audio";
                    case TranslateLanguage.German: return @"Autoplay: Bluetoothwiedergabe";
                    case TranslateLanguage.Turkish: return @"Otomatik oynat: Bluetooth sesi";
                    case TranslateLanguage.Spanish: return @"Reproducción automática: audio Bluetooth";
                    case TranslateLanguage.French: return @"Lecture automatique : audio Bluetooth";
                    case TranslateLanguage.Italian: return @"Autoplay: Bluetooth audio";
                    default: return @"Autoplay: Bluetooth audio";
                }
            }
        }

        /// <summary>
        /// French names two kinds of headset joined by a slash.
        /// </summary>
        public static string AutostartHeadset
        {
            get
            {
                switch (CurrentLanguage)
                {
                    case TranslateLanguage.English: return @"Autoplay: Headphone";
                    case TranslateLanguage.German: return @"Autoplay: Kopfhörer";
                    case TranslateLanguage.Turkish: return @"Otomatik oynat: Kulaklık";
                    case TranslateLanguage.Spanish: return @"Reproducción automática: Auriculares";
                    case TranslateLanguage.French: return @"Lecture automatique : écouteurs/casque";
                    case TranslateLanguage.Italian: return @"Autoplay: Cuffie";
                    default: return @"Autoplay: Headphone";
                }
            }
        }

        /// <summary>
        /// Option label that names no feature. SaveDataFetchNew and SaveDataTrueShuffle are the
        /// nearby texts that name features.
        /// </summary>
        public static string MobileDataUsage
        {
            get
            {
                switch (CurrentLanguage)
                {
                    case TranslateLanguage.English: return @"Disable when using mobile data";
                    case TranslateLanguage.German: return @"Deaktiviere bei mobiler Datennutzung";
                    case TranslateLanguage.Turkish: return @"Mobil veri kullanırken devre dışı bırak";
                    case TranslateLanguage.Spanish: return @"Desactivar al utilizar datos móviles";
                    case TranslateLanguage.French: return @"Désactiver lors de l'utilisation des données mobiles";
                    case TranslateLanguage.Italian: return @"Disattiva quando si utilizzano dati mobili";
                    default: return @"Disable when using mobile data";
                }
            }
        }

        /// <summary>
        /// Short label with no colon or placeholder.
        /// </summary>
        public static string SaveDataFetchNew
        {
            get
            {
                switch (CurrentLanguage)
                {
                    case TranslateLanguage.English: return @"Retrieve new songs";
                    case TranslateLanguage.German: return @"Abrufen neuer Lieder";
                    case TranslateLanguage.Turkish: return @"Yeni şarkılar al";
                    case TranslateLanguage.Spanish: return @"Recuperar nuevas canciones";
                    case TranslateLanguage.French: return @"Récupérer de nouvelles chansons";
                    case TranslateLanguage.Italian: return @"Recupera nuove canzoni";
                    default: return @"Retrieve new songs";
                }
            }
        }

        /// <summary>
        /// Noun-phrase form of RealShuffle_Text without the verb.
        /// </summary>
        public static string SaveDataTrueShuffle
        {
            get
            {
                switch (CurrentLanguage)
                {
                    case TranslateLanguage.English: return @"True random numbers";
                    case TranslateLanguage.German: return @"Echte Zufallszahlen";
                    case TranslateLanguage.Turkish: return @"Gerçek rasgele sayılar";
                    case TranslateLanguage.Spanish: return @"Números aleatorios verdaderos";
                    case TranslateLanguage.French: return @"Les vrais nombres aléatoires";
                    case TranslateLanguage.Italian: return @"Numeri casuali";
                    default: return @"True random numbers";
                }
            }
        }

        /// <summary>
        /// Full sentence with a final stop in each language and no placeholder, so it can be shown
        /// as is.
        /// </summary>
        public static string YouTubeExportError
        {
            get
            {
                switch (CurrentLanguage)
                {
                    case TranslateLanguage.English: return @"Unfortunately it is not allowed to download YouTube content.";
                    case TranslateLanguage.German: return @"Leider ist es nicht erlaubt, YouTube-Inhalte herunterzuladen.";
                    case TranslateLanguage.Turkish: return @"Maalesef YouTube videolarını indirmenize izin verilmiyor.";
                    case TranslateLanguage.Spanish: return @"Desafortunadamente no está permitido descargar contenido de YouTube.";
                    case TranslateLanguage.French: return @"Malheureusement, il n'est pas autorisé de télécharger du contenu YouTube.";
                    case TranslateLanguage.Italian: return @"Purtroppo non è consentito scaricare contenuti da YouTube.";
                    default: return @"Unfortunately it is not allowed to download YouTube content.";
                }
            }
        }

        /// <summary>
        /// Sentence naming both the current song and the playlist. Edit_Tag and
        /// EditBox_ToolTipService_ToolTip are the narrower edit texts.
        /// </summary>
        public static string ModifyTrackOrSelection
        {
            get
            {
                switch (CurrentLanguage)
                {
                    case TranslateLanguage.English: return @"Edit current song or playlist.";
                    case TranslateLanguage.German: return @"Aktuellen Titel oder Playlist bearbeiten";
                    case TranslateLanguage.Turkish: return @"Geçerli şarkıyı veya çalma listesini düzenleyin.";
                    case TranslateLanguage.Spanish: return @"Editar la canción o lista de reproducción actual.";
                    case TranslateLanguage.French: return @"Modifier la chanson ou la liste de lecture en cours.";
                    case TranslateLanguage.Italian: return @"Modifica il brano o la playlist corrente.";
                    default: return @"Edit current song or playlist.";
                }
            }
        }

        /// <summary>
        /// Caption without placeholder; the playlist is not named.
        /// </summary>
        public static string RefreshSongsButton_Content
        {
            get
            {
                switch (CurrentLanguage)
                {
                    case TranslateLanguage.English: return @"Update current playlist";
                    case TranslateLanguage.German: return @"Wiedergabeliste aktualisieren";
                    case TranslateLanguage.Turkish: return @"Geçerli çalma listesini güncelle";
                    case TranslateLanguage.Spanish: return @"Actualizar la lista de reproducción actual";
                    case TranslateLanguage.French: return @"Mettre à jour la liste de lecture actuelle";
                    case TranslateLanguage.Italian: return @"Aggiorna la playlist corrente";
                    default: return @"Update current playlist";
                }
            }
        }

        /// <summary>
        /// Tooltip. CastTo and SearchingCastDevices are the related texts for choosing a device.
        /// </summary>
        public static string CastBox_ToolTipService_ToolTip
        {
            get
            {
                switch (CurrentLanguage)
                {
                    case TranslateLanguage.English: return @"Cast music to remote player";
                    case TranslateLanguage.German: return @"Übertrage Musik zu Gerät";
                    case TranslateLanguage.Turkish: return @"Müziği uzak oyuncuya yayınla";
                    case TranslateLanguage.Spanish: return @"Música de casting para el reproductor remoto";
                    case TranslateLanguage.French: return @"Lancer de la musique sur un lecteur distant";
                    case TranslateLanguage.Italian: return @"Riproduci brani su dispositivo remoto";
                    default: return @"Cast music to remote player";
                }
            }
        }

        /// <summary>
        /// Ends in dots in each language and has no placeholder for a device name, so a chosen
        /// device has to be shown separately.
        /// </summary>
        public static string CastTo
        {
            get
            {
                switch (CurrentLanguage)
                {
                    case TranslateLanguage.English: return @"Cast to...";
                    case TranslateLanguage.German: return @"Übertrage nach...";
                    case TranslateLanguage.Turkish: return @"Havale...";
                    case TranslateLanguage.Spanish: return @"Castear para....";
                    case TranslateLanguage.French: return @"Lancer vers ...";
                    case TranslateLanguage.Italian: return @"Riproduci con...";
                    default: return @"Cast to...";
                }
            }
        }

        /// <summary>
        /// Progress text ending in dots. The device families are named in the text itself, so
        /// naming another kind of device would mean editing all seven branches.
        /// </summary>
        public static string SearchingCastDevices
        {
            get
            {
                switch (CurrentLanguage)
                {
                    case TranslateLanguage.English: return @"Searching for Fire TV / Chromecast...";
                    case TranslateLanguage.German: return @"Suche nach Chromecast/Fire TV...";
                    case TranslateLanguage.Turkish: return @"Chromecast / Fire TV araniyor...";
                    case TranslateLanguage.Spanish: return @"Búsqueda de Fire TV / Chromecast....";
                    case TranslateLanguage.French: return @"Recherche pour TV connecté / Chromecast....";
                    case TranslateLanguage.Italian: return @"Ricerca di Fire TV / Chromecast in corso...";
                    default: return @"Searching for Fire TV / Chromecast...";
                }
            }
        }

        /// <summary>
        /// Third autoplay option. The Italian text uses a typographic apostrophe.
        /// </summary>
        public static string AutostartLaunch
        {
            get
            {
                switch (CurrentLanguage)
                {
                    case TranslateLanguage.English: return @"Autoplay: On launch";
                    case TranslateLanguage.German: return @"Autoplay: Beim Start";
                    case TranslateLanguage.Turkish: return @"Otomatik oynatma: Başlangıçta";
                    case TranslateLanguage.Spanish: return @"Reproducción automática: En el lanzamiento";
                    case TranslateLanguage.French: return @"Lecture automatique : Au lancement";
                    case TranslateLanguage.Italian: return @"Autoplay: all’avvio";
                    default: return @"Autoplay: On launch";
                }
            }
        }

        /// <summary>
        /// Bare verb. English, Turkish and Italian return the same English word.
        /// </summary>
        public static string Reset
        {
            get
            {
                switch (CurrentLanguage)
                {
                    case TranslateLanguage.English: return @"Reset";
                    case TranslateLanguage.German: return @"Zurücksetzen";
                    case TranslateLanguage.Turkish: return @"Reset";
                    case TranslateLanguage.Spanish: return @"Reiniciar";
                    case TranslateLanguage.French: return @"Réinitialiser";
                    case TranslateLanguage.Italian: return @"Reset";
                    default: return @"Reset";
                }
            }
        }

        // Tooltip for the duration filter button
        public static string FilterDuration_ToolTipService_ToolTip
        {
            get
            {
                switch (CurrentLanguage)
                {
                    case TranslateLanguage.English: return @"Filter duration";
                    case TranslateLanguage.German: return @"Filtere nach Lieddauer";
                    case TranslateLanguage.Turkish: return @"Filtre süresi";
                    case TranslateLanguage.Spanish: return @"Duración del filtro";
                    case TranslateLanguage.French: return @"Durée du filtre";
                    case TranslateLanguage.Italian: return @"Durata del filtro";
                    default: return @"Filter duration";
                }
            }
        }

        /// <summary>
        /// The duration labels come in Less and More pairs at 1, 2, 3, 4, 5, 10, 30, 45 and 60
        /// minutes. The numbers are digits in every language, except French for one minute.
        /// </summary>
        public static string FilterDurationLess10M_Content
        {
            get
            {
                switch (CurrentLanguage)
                {
                    case TranslateLanguage.English: return @"Less than 10 minutes";
                    case TranslateLanguage.German: return @"Weniger als 10 Minuten";
                    case TranslateLanguage.Turkish: return @"10 dakikadan az";
                    case TranslateLanguage.Spanish: return @"Menos de 10 minutos";
                    case TranslateLanguage.French: return @"Moins de 10 minutes";
                    case TranslateLanguage.Italian: return @"Meno di 10 minuti";
                    default: return @"Less than 10 minutes";
                }
            }
        }

        public static string FilterDurationLess1M_Content
        {
            get
            {
                switch (CurrentLanguage)
                {
                    // The English text says "1 minutes", which differs from the singular used in
                    // the other languages.
                    case TranslateLanguage.English: return @"Less than 1 minutes";
                    case TranslateLanguage.German: return @"Weniger als 1 Minute";
                    case TranslateLanguage.Turkish: return @"1 dakikadan az";
                    case TranslateLanguage.Spanish: return @"Menos de 1 minuto";
                    // French writes one minute in words; the More counterpart is the only other
                    // duration label without a digit.
                    case TranslateLanguage.French: return @"Moins d'une minute";
                    case TranslateLanguage.Italian: return @"Meno di 1 minuto";
                    default: return @"Less than 1 minutes";
                }
            }
        }

        /// <summary>
        /// The bound exists only in the label; whether a song of exactly 2 minutes counts is not
        /// decided in this class.
        /// </summary>
        public static string FilterDurationLess2M_Content
        {
            get
            {
                switch (CurrentLanguage)
                {
                    case TranslateLanguage.English: return @"Less than 2 minutes";
                    case TranslateLanguage.German: return @"Weniger als 2 Minuten";
                    case TranslateLanguage.Turkish: return @"2 dakikadan az";
                    case TranslateLanguage.Spanish: return @"Menos de 2 minutos";
                    case TranslateLanguage.French: return @"Moins de 2 minutes";
                    case TranslateLanguage.Italian: return @"Meno di 2 minuti";
                    default: return @"Less than 2 minutes";
                }
            }
        }

        /// <summary>
        /// Thirty minutes, in digits in every language.
        /// </summary>
        public static string FilterDurationLess30M_Content
        {
            get
            {
                switch (CurrentLanguage)
                {
                    case TranslateLanguage.English: return @"Less than 30 minutes";
                    case TranslateLanguage.German: return @"Weniger als 30 Minuten";
                    case TranslateLanguage.Turkish: return @"30 dakikadan az";
                    case TranslateLanguage.Spanish: return @"Menos de 30 minutos";
                    case TranslateLanguage.French: return @"Moins de 30 minutes";
                    case TranslateLanguage.Italian: return @"Meno di 30 minuti";
                    default: return @"Less than 30 minutes";
                }
            }
        }

        /// <summary>
        /// Three minutes. Turkish puts the number first with a case ending on the unit, as in every
        /// Less label.
        /// </summary>
        public static string FilterDurationLess3M_Content
        {
            get
            {
                switch (CurrentLanguage)
                {
                    case TranslateLanguage.English: return @"Less than 3 minutes";
                    case TranslateLanguage.German: return @"Weniger als 3 Minuten";
                    case TranslateLanguage.Turkish: return @"3 dakikadan az";
                    case TranslateLanguage.Spanish: return @"Menos de 3 minutos";
                    case TranslateLanguage.French: return @"Moins de 3 minutes";
                    case TranslateLanguage.Italian: return @"Meno di 3 minuti";
                    default: return @"Less than 3 minutes";
                }
            }
        }

        /// <summary>
        /// Four minutes, in digits in every language.
        /// </summary>
        public static string FilterDurationLess4M_Content
        {
            get
            {
                switch (CurrentLanguage)
                {
                    case TranslateLanguage.English: return @"Less than 4 minutes";
                    case TranslateLanguage.German: return @"Weniger als 4 Minuten";
                    case TranslateLanguage.Turkish: return @"4 dakikadan az";
                    case TranslateLanguage.Spanish: return @"Menos de 4 minutos";
                    case TranslateLanguage.French: return @"Moins de 4 minutes";
                    case TranslateLanguage.Italian: return @"Meno di 4 minuti";
                    default: return @"Less than 4 minutes";
                }
            }
        }

        /// <summary>
        /// Five minutes, in digits in every language.
        /// </summary>
        public static string FilterDurationLess5M_Content
        {
            get
            {
                switch (CurrentLanguage)
                {
                    case TranslateLanguage.English: return @"Less than 5 minutes";
                    case TranslateLanguage.German: return @"Weniger als 5 Minuten";
                    case TranslateLanguage.Turkish: return @"5 dakikadan az";
                    case TranslateLanguage.Spanish: return @"Menos de 5 minutos";
                    case TranslateLanguage.French: return @"Moins de 5 minutes";
                    case TranslateLanguage.Italian: return @"Meno di 5 minuti";
                    default: return @"Less than 5 minutes";
                }
            }
        }

        /// <summary>
        /// Sixty minutes is written as minutes, not as an hour, in every language.
        /// </summary>
        public static string FilterDurationLess60M_Content
        {
            get
            {
                switch (CurrentLanguage)
                {
                    case TranslateLanguage.English: return @"Less than 60 minutes";
                    case TranslateLanguage.German: return @"Weniger als 60 Minuten";
                    case TranslateLanguage.Turkish: return @"60 dakikadan az";
                    case TranslateLanguage.Spanish: return @"Menos de 60 minutos";
                    case TranslateLanguage.French: return @"Moins de 60 minutes";
                    case TranslateLanguage.Italian: return @"Meno di 60 minuti";
                    default: return @"Less than 60 minutes";
                }
            }
        }

        /// <summary>
        /// Lower bound of ten minutes. Like the Less labels, the text does not say whether the
        /// bound itself is included.
        /// </summary>
        public static string FilterDurationMore10M_Content
        {
            get
            {
                switch (CurrentLanguage)
                {
                    case TranslateLanguage.English: return @"More than 10 minutes";
                    case TranslateLanguage.German: return @"Mehr als 10 Minuten";
                    case TranslateLanguage.Turkish: return @"10 dakikadan fazla";
                    case TranslateLanguage.Spanish: return @"Más de 10 minutos";
                    case TranslateLanguage.French: return @"Plus de 10 minutes";
                    case TranslateLanguage.Italian: return @"Più di 10 minuti";
                    default: return @"More than 10 minutes";
                }
            }
        }

        /// <summary>
        /// Singular unit in English here, with the number in digits except in French.
        /// </summary>
        public static string FilterDurationMore1M_Content
        {
            get
            {
                switch (CurrentLanguage)
                {
                    case TranslateLanguage.English: return @"More than 1 minute";
                    case TranslateLanguage.German: return @"Mehr als 1 Minute";
                    case TranslateLanguage.Turkish: return @"1 dakikadan fazla";
                    case TranslateLanguage.Spanish: return @"Más de 1 minuto";
                    case TranslateLanguage.French: return @"Plus d'une minute";
                    case TranslateLanguage.Italian: return @"Più di 1 minuto";
                    default: return @"More than 1 minute";
                }
            }
        }

        /// <summary>
        /// Two minutes, in digits in every language.
        /// </summary>
        public static string FilterDurationMore2M_Content
        {
            get
            {
                switch (CurrentLanguage)
                {
                    case TranslateLanguage.English: return @"More than 2 minutes";
                    case TranslateLanguage.German: return @"Mehr als 2 Minuten";
                    case TranslateLanguage.Turkish: return @"2 dakikadan fazla";
                    case TranslateLanguage.Spanish: return @"Más de 2 minutos";
                    case TranslateLanguage.French: return @"Plus de 2 minutes";
                    case TranslateLanguage.Italian: return @"Più di 2 minuti";
                    default: return @"More than 2 minutes";
                }
            }
        }

        /// <summary>
        /// Thirty minutes, in digits in every language.
        /// </summary>
        public static string FilterDurationMore30M_Content
        {
            get
            {
                switch (CurrentLanguage)
                {
                    case TranslateLanguage.English: return @"More than 30 minutes";
                    case TranslateLanguage.German: return @"Mehr als 30 Minuten";
                    case TranslateLanguage.Turkish: return @"30 dakikadan fazla";
                    case TranslateLanguage.Spanish: return @"Más de 30 minutos";
                    case TranslateLanguage.French: return @"Plus de 30 minutes";
                    case TranslateLanguage.Italian: return @"Più di 30 minuti";
                    default: return @"More than 30 minutes";
                }
            }
        }

        /// <summary>
        /// Three minutes, in digits in every language.
        /// </summary>
        public static string FilterDurationMore3M_Content
        {
            get
            {
                switch (CurrentLanguage)
                {
                    case TranslateLanguage.English: return @"More than 3 minutes";
                    case TranslateLanguage.German: return @"Mehr als 3 Minuten";
                    case TranslateLanguage.Turkish: return @"3 dakikadan fazla";
                    case TranslateLanguage.Spanish: return @"Más de 3 minutos";
                    case TranslateLanguage.French: return @"Plus de 3 minutes";
                    case TranslateLanguage.Italian: return @"Più di 3 minuti";
                    default: return @"More than 3 minutes";
                }
            }
        }

        /// <summary>
        /// Four minutes, in digits in every language.
        /// </summary>
        public static string FilterDurationMore4M_Content
        {
            get
            {
                switch (CurrentLanguage)
                {
                    case TranslateLanguage.English: return @"More than 4 minutes";
                    case TranslateLanguage.German: return @"Mehr als 4 Minuten";
                    case TranslateLanguage.Turkish: return @"4 dakikadan fazla";
                    case TranslateLanguage.Spanish: return @"Más de 4 minutos";
                    case TranslateLanguage.French: return @"Plus de 4 minutes";
                    case TranslateLanguage.Italian: return @"Più di 4 minuti";
                    default: return @"More than 4 minutes";
                }
            }
        }

        /// <summary>
        /// Five minutes, in digits in every language.
        /// </summary>
        public static string FilterDurationMore5M_Content
        {
            get
            {
                switch (CurrentLanguage)
                {
                    case TranslateLanguage.English: return @"More than 5 minutes";
                    case TranslateLanguage.German: return @"Mehr als 5 Minuten";
                    case TranslateLanguage.Turkish: return @"5 dakikadan fazla";
                    case TranslateLanguage.Spanish: return @"Más de 5 minutos";
                    case TranslateLanguage.French: return @"Plus de 5 minutes";
                    case TranslateLanguage.Italian: return @"Più di 5 minuti";
                    default: return @"More than 5 minutes";
                }
            }
        }

        /// <summary>
        /// Sixty minutes, in digits in every language, the largest bound in the set.
        /// </summary>
        public static string FilterDurationMore60M_Content
        {
            get
            {
                switch (CurrentLanguage)
                {
                    case TranslateLanguage.English: return @"More than 60 minutes";
                    case TranslateLanguage.German: return @"Mehr als 60 Minuten";
                    case TranslateLanguage.Turkish: return @"60 dakikadan fazla";
                    case TranslateLanguage.Spanish: return @"Más de 60 minutos";
                    case TranslateLanguage.French: return @"Plus de 60 minutes";
                    case TranslateLanguage.Italian: return @"Più di 60 minuti";
                    default: return @"More than 60 minutes";
                }
            }
        }

        /// <summary>
        /// The capitals are written into the literals, not produced by ToUpper, so the text stays
        /// in capitals even where a control does not change case.
        /// </summary>
        public static string SettingsHeader
        {
            get
            {
                switch (CurrentLanguage)
                {
                    case TranslateLanguage.English: return @"SETTINGS";
                    case TranslateLanguage.German: return @"OPTIONEN";
                    case TranslateLanguage.Turkish: return @"AYARLAR";
                    case TranslateLanguage.Spanish: return @"PREFERENCIAS";
                    case TranslateLanguage.French: return @"PARAMETRES";
                    case TranslateLanguage.Italian: return @"IMPOSTAZIONI";
                    default: return @"SETTINGS";
                }
            }
        }

        /// <summary>
        /// Forty-five-minute bound, between the 30- and 60-minute labels. Where a property is
        /// declared in the class has no effect on what it returns.
        /// </summary>
        public static string FilterDurationLess45M_Content
        {
            get
            {
                switch (CurrentLanguage)
                {
                    case TranslateLanguage.English: return @"Less than 45 minutes";
                    case TranslateLanguage.German: return @"Weniger als 45 Minuten";
                    case TranslateLanguage.Turkish: return @"45 dakikadan az";
                    case TranslateLanguage.Spanish: return @"Menos de 45 minutos";
                    case TranslateLanguage.French: return @"Moins de 45 minutes";
                    case TranslateLanguage.Italian: return @"Meno di 45 minuti";
                    default: return @"Less than 45 minutes";
                }
            }
        }

        /// <summary>
        /// Forty-five-minute lower bound, in digits in every language.
        /// </summary>
        public static string FilterDurationMore45M_Content
        {
            get
            {
                switch (CurrentLanguage)
                {
                    case TranslateLanguage.English: return @"More than 45 minutes";
                    case TranslateLanguage.German: return @"Mehr als 45 Minuten";
                    case TranslateLanguage.Turkish: return @"45 dakikadan fazla";
                    case TranslateLanguage.Spanish: return @"Más de 45 minutos";
                    case TranslateLanguage.French: return @"Plus de 45 minutes";
                    case TranslateLanguage.Italian: return @"Più di 45 minuti";
                    default: return @"More than 45 minutes";
                }
            }
        }

        /// <summary>
        /// Italian keeps the English words, while YourLibrary uses an Italian noun for library.
        /// </summary>
        public static string MusicLibrary
        {
            get
            {
                switch (CurrentLanguage)
                {
                    case TranslateLanguage.English: return @"Music library";
                    case TranslateLanguage.German: return @"Musikbibliothek";
                    case TranslateLanguage.Turkish: return @"Müzik kütüphanesi";
                    case TranslateLanguage.Spanish: return @"Biblioteca de música";
                    case TranslateLanguage.French: return @"Bibliothèque musicale";
                    case TranslateLanguage.Italian: return @"Music Library";
                    default: return @"Music library";
                }
            }
        }

        /// <summary>
        /// The app name is written into the text in every language and stays untranslated.
        /// </summary>
        public static string BuyPro
        {
            get
            {
                switch (CurrentLanguage)
                {
                    case TranslateLanguage.English: return @"Buy REAL Shuffle Player PRO";
                    case TranslateLanguage.German: return @"Kaufe REAL Shuffle Player PRO";
                    case TranslateLanguage.Turkish: return @"REAL Shuffle Player PRO satın alın";
                    case TranslateLanguage.Spanish: return @"Adquirir REAL Shuffle Player PRO";
                    case TranslateLanguage.French: return @"Acheter REAL Shuffle Player PRO";
                    case TranslateLanguage.Italian: return @"Acquista REAL Shuffle Player PRO";
                    default: return @"Buy REAL Shuffle Player PRO";
                }
            }
        }

        /// <summary>
        /// Prompt with no colon; AddMode_ is the shorter label that ends with a colon.
        /// </summary>
        public static string AddModeTitle
        {
            get
            {
                switch (CurrentLanguage)
                {
                    case TranslateLanguage.English: return @"Please specify add mode";
                    case TranslateLanguage.German: return @"Wie genau soll der Ordner hinzugefügt werden?";
                    case TranslateLanguage.Turkish: return @"Lütfen ekleme modunu belirtin";
                    case TranslateLanguage.Spanish: return @"Por favor, especifique el modo de añadido";
                    case TranslateLanguage.French: return @"Veuillez spécifier le mode d'ajout";
                    case TranslateLanguage.Italian: return @"Specifica la modalità di aggiunta";
                    default: return @"Please specify add mode";
                }
            }
        }

        /// <summary>
        /// Explains DoNotInterruptText_Text in one sentence with a final stop in each language.
        /// </summary>
        public static string DoNotInterruptInfoBox_ToolTipService_ToolTip
        {
            get
            {
                switch (CurrentLanguage)
                {
                    case TranslateLanguage.English: return @"If on, the playback won't be interrupted when changing playlists.";
                    case TranslateLanguage.German: return @"Wenn aktiviert, wird die Wiedergabe beim Wechseln von Wiedergabelisten nicht unterbrochen.";
                    case TranslateLanguage.Turkish: return @"Açıksa, çalma listelerini değiştirirken çalma işlemi kesintiye uğramaz.";
                    case TranslateLanguage.Spanish: return @"Si está activada, la reproducción no se interrumpirá al cambiar las listas de reproducción.";
                    case TranslateLanguage.French: return @"Si activé, la lecture ne sera pas interrompue lors du changement de liste de lecture.";
                    case TranslateLanguage.Italian: return @"Se attiva, la riproduzione non verrà interrotta quando si cambia playlist.";
                    default: return @"If on, the playback won't be interrupted when changing playlists.";
                }
            }
        }

        /// <summary>
        /// Label with no colon and no placeholder.
        /// </summary>
        public static string DoNotInterruptText_Text
        {
            get
            {
                switch (CurrentLanguage)
                {
                    case TranslateLanguage.English: return @"Do not interrupt music";
                    case TranslateLanguage.German: return @"Verhindere Unterbrechung der Musik";
                    case TranslateLanguage.Turkish: return @"Müziği kesmeyin";
                    case TranslateLanguage.Spanish: return @"No interrumpa la música";
                    case TranslateLanguage.French: return @"N'interrompez pas la musique";
                    case TranslateLanguage.Italian: return @"Non interrompere la musica";
                    default: return @"Do not interrupt music";
                }
            }
        }

        /// <summary>
        /// Action text for the feature that Smooth_Transition__PRO_ names as a setting; only the
        /// setting name carries the PRO marker.
        /// </summary>
        public static string Smooth_transition_over
        {
            get
            {
                switch (CurrentLanguage)
                {
                    case TranslateLanguage.English: return @"Play using smooth transition";
                    case TranslateLanguage.German: return @"Abspielen mit sanftem Übergang";
                    case TranslateLanguage.Turkish: return @"Yumuşak geçiş kullanarak oyna";
                    case TranslateLanguage.Spanish: return @"Juega usando una transición suave";
                    case TranslateLanguage.French: return @"Jouez en utilisant une transition en douceur";
                    case TranslateLanguage.Italian: return @"Riproduci usando Smooth-Transition";
                    default: return @"Play using smooth transition";
                }
            }
        }

        /// <summary>
        /// Option label with no colon or placeholder.
        /// </summary>
        public static string FastScrollMode
        {
            get
            {
                switch (CurrentLanguage)
                {
                    case TranslateLanguage.English: return @"Swipe for fast scrolling";
                    case TranslateLanguage.German: return @"Swipe für schnelles Scrolling";
                    case TranslateLanguage.Turkish: return @"Hızlı kaydırma";
                    case TranslateLanguage.Spanish: return @"Deslizamiento para un desplazamiento rápido";
                    case TranslateLanguage.French: return @"Balayage pour un défilement rapide";
                    case TranslateLanguage.Italian: return @"Swipe per scorrimento veloce";
                    default: return @"Swipe for fast scrolling";
                }
            }
        }

        // Text for the PRO version bullet points
        public static string PRO_BENEFITS_Casting
        {
            get
            {
                switch (CurrentLanguage)
                {
                    // Each bullet has a feature name, a colon and a description, except
                    // PRO_BENEFITS_TagEditing and PRO_BENEFITS_WarmHeart, which are single
                    // phrases.
                    case TranslateLanguage.English: return @"Casting: Cast your music to your Fire TV or Chromecast";
                    case TranslateLanguage.German: return @"Casting: Übertrage deine Musik zu Fire TV oder Chromecast";
                    case TranslateLanguage.Turkish: return @"Döküm desteği: Müziğinizi Amazon Fire TV (Stick), Chromecast ile çalın";
                    case TranslateLanguage.Spanish: return @"Casting: Ponga su música en su TV o Chromecast";
                    case TranslateLanguage.French: return @"Casting : Lancez votre musique sur votre TV connecté ou Chromecast";
                    case TranslateLanguage.Italian: return @"Casting: Riproduci la tua musica su Fire TV o Chromecast";
                    default: return @"Casting: Cast your music to your Fire TV or Chromecast";
                }
            }
        }

        /// <summary>
        /// Describes the pause after each song that HotNotInfoBox_ToolTipService_ToolTip explains
        /// together with the control list.
        /// </summary>
        public static string PRO_BENEFITS_HotOrNotMode
        {
            get
            {
                switch (CurrentLanguage)
                {
                    case TranslateLanguage.English: return @"Hot or Not mode: Pauses the playback after a song ended to let you decide if you liked the song";
                    case TranslateLanguage.German: return @"Hot or Not-Modus: Wenn aktiviert, wird die Wiedergabe nach jedem Lied unterbrochen, sodass Sie entscheiden können, ob Ihnen das Lied gefallen hat";
                    case TranslateLanguage.Turkish: return @"Hot or Not modu: Bir şarkı bittikten sonra oynatmayı duraklatır. Şarkıyı sevdin mı dıye karar edebılırsın";
                    case TranslateLanguage.Spanish: return @"Modo caliente o no: pausa la reproducción después de terminar una canción para que pueda decidir si le gustó la canción";
                    case TranslateLanguage.French: return @"Mode chaud ou non : interrompt la lecture après la fin d'une chanson pour vous permettre de décider si vous avez aimé la chanson";
                    case TranslateLanguage.Italian: return @"Modalità Hot or Not: Mette in pausa la riproduzione alla fine di un brano per consentire di decidere se il brano è piaciuto o meno";
                    default: return @"Hot or Not mode: Pauses the playback after a song ended to let you decide if you liked the song";
                }
            }
        }

        /// <summary>
        /// Ends with a colon and no trailing space in each language, ahead of the bullet texts.
        /// </summary>
        public static string PRO_BENEFITS_Intro
        {
            get
            {
                switch (CurrentLanguage)
                {
                    case TranslateLanguage.English: return @"Upgrade to PRO and get:";
                    case TranslateLanguage.German: return @"Upgraden Sie auf PRO und erhalten Sie:";
                    case TranslateLanguage.Turkish: return @"PRO yükseltme ve almak:";
                    case TranslateLanguage.Spanish: return @"Actualice a PRO y obtenga:";
                    case TranslateLanguage.French: return @"Passez à la version PRO et obtenez :";
                    case TranslateLanguage.Italian: return @"Passa a PRO e ottieni:";
                    default: return @"Upgrade to PRO and get:";
                }
            }
        }

        /// <summary>
        /// Bullet whose English feature name is written without the hyphen used in
        /// AddLinkedPlaylists_Text.
        /// </summary>
        public static string PRO_BENEFITS_LinkedPlaylists
        {
            get
            {
                switch (CurrentLanguage)
                {
                    case TranslateLanguage.English: return @"Linked Playlists: Combine multiple playlists to one";
                    case TranslateLanguage.German: return @"Verknüpfte Wiedergabeliste: Kombinieren Sie mehrere Wiedergabelisten zu einer";
                    case TranslateLanguage.Turkish: return @"Bağlantılı Çalma listeleri: Birine birden fazla çalma listeleri birleştirin";
                    case TranslateLanguage.Spanish: return @"Listas de reproducción enlazadas: combine varias listas de reproducción en una sola";
                    case TranslateLanguage.French: return @"Listes de lecture liées : Combinez plusieurs listes de lecture en une seule";
                    case TranslateLanguage.Italian: return @"Playlist collegate: combinare più playlist in una sola";
                    default: return @"Linked Playlists: Combine multiple playlists to one";
                }
            }
        }

        /// <summary>
        /// The service name keeps its own spelling in every language.
        /// </summary>
        public static string PRO_BENEFITS_OneDrive
        {
            get
            {
                switch (CurrentLanguage)
                {
                    case TranslateLanguage.English: return @"OneDrive-Support: Stream your music from OneDrive";
                    case TranslateLanguage.German: return @"OneDrive-Unterstützung: Streamen Sie Musik von OneDrive";
                    case TranslateLanguage.Turkish: return @"OneDrive-Destek: Müziğinizi OneDrive'dan dinleyin ";
                    case TranslateLanguage.Spanish: return @"OneDrive-Support: Transmita su música desde OneDrive";
                    case TranslateLanguage.French: return @"Support OneDrive : Diffusez votre musique depuis OneDrive";
                    case TranslateLanguage.Italian: return @"Supporto OneDrive: musica in streaming da OneDrive";
                    default: return @"OneDrive-Support: Stream your music from OneDrive";
                }
            }
        }

        /// <summary>
        /// Bullet for the feature that Smooth_Transition__PRO_ labels in the settings.
        /// </summary>
        public static string PRO_BENEFITS_SmoothTransition
        {
            get
            {
                switch (CurrentLanguage)
                {
                    case TranslateLanguage.English: return @"Smooth-Transition: Smooth as butter transitions between songs";
                    case TranslateLanguage.German: return @"Sanfter Übergang: Butterweiche Übergänge zwischen Songs";
                    case TranslateLanguage.Turkish: return @"Yumuşak geçiş: Şarkılar arasında yumuşak geçişler";
                    case TranslateLanguage.Spanish: return @"Transición-Suave: ¡Suave como la mantequilla! Transiciones entre canciones";
                    case TranslateLanguage.French: return @"Transition Douce : Transition douce entre les chansons";
                    case TranslateLanguage.Italian: return @"Smooth-Transition: transizioni fluide tra un brano e l'altro";
                    default: return @"Smooth-Transition: Smooth as butter transitions between songs";
                }
            }
        }

        /// <summary>
        /// Single phrase with no feature name and colon, unlike most bullets.
        /// </summary>
        public static string PRO_BENEFITS_TagEditing
        {
            get
            {
                switch (CurrentLanguage)
                {
                    case TranslateLanguage.English: return @"Advanced tag editing with smart suggestions";
                    case TranslateLanguage.German: return @"Herausragende Tag-Bearbeitung mit intelligenten Vorschlägen";
                    case TranslateLanguage.Turkish: return @"Akıllı önerilerle Gelişmiş metadata düzenleme";
                    case TranslateLanguage.Spanish: return @"Edición avanzada de etiquetas con sugerencias inteligentes";
                    case TranslateLanguage.French: return @"Edition avancée des balises avec des suggestions intelligentes";
                    case TranslateLanguage.Italian: return @"Modifica avanzata dei tag con suggerimenti intelligenti";
                    default: return @"Advanced tag editing with smart suggestions";
                }
            }
        }

        /// <summary>
        /// Phrase with no colon and no placeholder.
        /// </summary>
        public static string PRO_BENEFITS_WarmHeart
        {
            get
            {
                switch (CurrentLanguage)
                {
                    case TranslateLanguage.English: return @"A warm heart because you support a young developer";
                    case TranslateLanguage.German: return @"Ein warmes Herz, weil Sie einen jungen Entwickler unterstützen";
                    case TranslateLanguage.Turkish: return @"Sıcak bir kalp, bir genç geliştirici destek nedeniyle";
                    case TranslateLanguage.Spanish: return @"Un corazón cálido porque usted apoya a un joven desarrollador";
                    case TranslateLanguage.French: return @"Un cœur chaleureux parce que vous soutenez un jeune développeur";
                    case TranslateLanguage.Italian: return @"Un gran cuore perché sostieni un giovane sviluppatore";
                    default: return @"A warm heart because you support a young developer";
                }
            }
        }

        /// <summary>
        /// The service name is written Youtube here, while YoutubeMaxLimitText_Text writes YouTube,
        /// so a case-sensitive search finds only one of them.
        /// </summary>
        public static string PRO_BENEFITS_Youtube
        {
            get
            {
                switch (CurrentLanguage)
                {
                    case TranslateLanguage.English: return @"Youtube-Support: Add Youtube playlists or entire channels";
                    case TranslateLanguage.German: return @"Youtube-Unterstützung: Fügen Sie Youtube-Playlists oder ganze Kanäle hinzu";
                    case TranslateLanguage.Turkish: return @"Youtube-Destek: Youtube çalma listeleri veya tüm kanalları ekleyin";
                    case TranslateLanguage.Spanish: return @"Youtube-Support: Añadir listas de reproducción de Youtube o canales enteros";
                    case TranslateLanguage.French: return @"Support Youtube: Ajouter des listes de lecture Youtube ou des chaînes entières";
                    case TranslateLanguage.Italian: return @"Supporto Youtube: Aggiungi playlist Youtube o interi canali";
                    default: return @"Youtube-Support: Add Youtube playlists or entire channels";
                }
            }
        }

        // Text for the youtube video add dialog
        public static string Here
        {
            get
            {
                switch (CurrentLanguage)
                {
                    case TranslateLanguage.English: return @"Here";
                    case TranslateLanguage.German: return @"Hier";
                    case TranslateLanguage.Turkish: return @"Burada";
                    case TranslateLanguage.Spanish: return @"Aquí";
                    case TranslateLanguage.French: return @"Ici";
                    case TranslateLanguage.Italian: return @"Qui";
                    default: return @"Here";
                }
            }
        }

        /// <summary>
        /// Question ending in a question mark in each language. Spanish opens with the inverted
        /// question mark, a non-ASCII character, and French has a space before its question mark.
        /// </summary>
        public static string YouTubeVideoAddDialogQuestion
        {
            get
            {
                switch (CurrentLanguage)
                {
                    case TranslateLanguage.English: return @"Where do you want to add the YouTube video?";
                    case TranslateLanguage.German: return @"Wo möchten Sie das YouTube-Video hinzufügen?";
                    case TranslateLanguage.Turkish: return @"YouTube videosunu nereye eklemek istersiniz?";
                    case TranslateLanguage.Spanish: return @"¿Dónde quieres añadir el vídeo de YouTube?";
                    case TranslateLanguage.French: return @"Où voulez-vous ajouter la vidéo YouTube ?";
                    case TranslateLanguage.Italian: return @"Dove vuoi aggiungere il video di YouTube?";
                    default: return @"Where do you want to add the YouTube video?";
                }
            }
        }

        // Language settings
        public static string Language_Text
        {
            // The label is shown in the language currently selected, not in the one about to be
            // chosen.
            get
            {
                switch (CurrentLanguage)
                {
                    case TranslateLanguage.English: return @"Language:";
                    case TranslateLanguage.German: return @"Sprache:";
                    case TranslateLanguage.Turkish: return @"Dil:";
                    case TranslateLanguage.Spanish: return @"Idioma:";
                    case TranslateLanguage.French: return @"Langue :";
                    case TranslateLanguage.Italian: return @"La lingua:";
                    default: return @"Language:";
                }
            }
        }

        /// <summary>
        /// The text speaks of a restart, but the getters of this class do not wait for one: a read
        /// after CurrentLanguage changes already returns the new language.
        /// </summary>
        public static string LanguageHint
        {
            get
            {
                switch (CurrentLanguage)
                {
                    case TranslateLanguage.English: return @"The new language of the app will be set once you restart the app.";
                    case TranslateLanguage.German: return @"Die neue Sprache der App wird nach dem Neustart der App eingestellt.";
                    case TranslateLanguage.Turkish: return @"Uygulamanın yeni dili, uygulamayı yeniden başlattığınızda belirlenir.";
                    case TranslateLanguage.Spanish: return @"El nuevo idioma de la aplicación se configurará una vez que reinicie la aplicación.";
                    case TranslateLanguage.French: return @"La nouvelle langue de l'application sera définie lorsque vous redémarrerez l'application.";
                    case TranslateLanguage.Italian: return @"La nuova lingua dell'applicazione verrà impostata una volta riavviata l'applicazione.";
                    default: return @"The new language of the app will be set once you restart the app.";
                }
            }
        }

        public static string ErrorUsingService
        {
            get
            {
                switch (CurrentLanguage)
                {
                    // {0} is the service name in quotes and {1} is the error detail.
                    case TranslateLanguage.English: return @"Error using the service ""{0}"": {1}";
                    case TranslateLanguage.German: return @"Fehler bei der Verwendung des Dienstes ""{0}"": {1}";
                    case TranslateLanguage.Turkish: return @"""{0}"" hizmeti kullanılırken hata oluştu: {1}";
                    case TranslateLanguage.Spanish: return @"Error al utilizar el servicio ""{0}"": {1}";
                    case TranslateLanguage.French: return @"Erreur dans l'utilisation du service ""{0}"" : {1}";
                    case TranslateLanguage.Italian: return @"Errore nell'uso del servizio ""{0}"": {1}";
                    default: return @"Error using the service ""{0}"": {1}";
                }
            }
        }

        /// <summary>
        /// {0} names the source; the Turkish text attaches a suffix to it directly.
        /// </summary>
        public static string AddFrom_
        {
            get
            {
                switch (CurrentLanguage)
                {
                    case TranslateLanguage.English: return @"Add from {0}";
                    case TranslateLanguage.German: return @"Hinzufügen von {0}";
                    // Turkish attaches the suffix after an apostrophe: OneDrive gives
                    // "OneDrive'dan ekle".
                    case TranslateLanguage.Turkish: return @"{0}'dan ekle";
                    case TranslateLanguage.Spanish: return @"Añadir desde {0}";
                    case TranslateLanguage.French: return @"Ajouter à partir de {0}";
                    case TranslateLanguage.Italian: return @"Aggiungi da {0}";
                    default: return @"Add from {0}";
                }
            }
        }

        /// <summary>
        /// No placeholder for the playlist name. WhereDoYouWantToAddTheSongs is the question form.
        /// </summary>
        public static string AddSongsToPlaylist
        {
            get
            {
                switch (CurrentLanguage)
                {
                    case TranslateLanguage.English: return @"Add songs to playlist";
                    case TranslateLanguage.German: return @"Zur Wiedergabeliste hinzufügen";
                    case TranslateLanguage.Turkish: return @"Çalma listesine ekle";
                    case TranslateLanguage.Spanish: return @"Añadir a la lista de reproducción";
                    case TranslateLanguage.French: return @"Ajouter à la playlist";
                    case TranslateLanguage.Italian: return @"Aggiungi alla playlist";
                    default: return @"Add songs to playlist";
                }
            }
        }

        /// <summary>
        /// Plural noun. Italian returns the same word as Album_Text, since that Italian noun does
        /// not change in the plural.
        /// </summary>
        public static string Albums
        {
            get
            {
                switch (CurrentLanguage)
                {
                    case TranslateLanguage.English: return @"Albums";
                    case TranslateLanguage.German: return @"Alben";
                    case TranslateLanguage.Turkish: return @"Albümler";
                    case TranslateLanguage.Spanish: return @"Álbumes";
                    case TranslateLanguage.French: return @"Albums";
                    case TranslateLanguage.Italian: return @"Album";
                    default: return @"Albums";
                }
            }
        }

        /// <summary>
        /// English, Turkish and Spanish keep the hyphenated term Folder-Playlist; German and French
        /// translate part of it.
        /// </summary>
        public static string AsFolderPlaylist
        {
            get
            {
                switch (CurrentLanguage)
                {
                    case TranslateLanguage.English: return @"As Folder-Playlist";
                    case TranslateLanguage.German: return @"Als Ordner-Playlist";
                    case TranslateLanguage.Turkish: return @"Folder-Playlist olarak";
                    case TranslateLanguage.Spanish: return @"Como Folder-Playlist";
                    case TranslateLanguage.French: return @"En tant que Playlist-Dossier";
                    case TranslateLanguage.Italian: return @"Come playlist da cartella";
                    default: return @"As Folder-Playlist";
                }
            }
        }

        /// <summary>
        /// Plural noun with no count.
        /// </summary>
        public static string Channels
        {
            get
            {
                switch (CurrentLanguage)
                {
                    case TranslateLanguage.English: return @"Channels";
                    case TranslateLanguage.German: return @"Kanäle";
                    case TranslateLanguage.Turkish: return @"Kanallar";
                    case TranslateLanguage.Spanish: return @"Canales";
                    case TranslateLanguage.French: return @"Canaux";
                    case TranslateLanguage.Italian: return @"Canali";
                    default: return @"Channels";
                }
            }
        }

        /// <summary>
        /// Sentence with a final stop and no device name.
        /// </summary>
        public static string ErrorConnectingToRemoteDevice
        {
            get
            {
                switch (CurrentLanguage)
                {
                    case TranslateLanguage.English: return @"Could not connect to remote device.";
                    case TranslateLanguage.German: return @"Die Verbindung zum Remote-Gerät konnte nicht hergestellt werden.";
                    case TranslateLanguage.Turkish: return @"Uzak cihaza bağlanılamadı.";
                    case TranslateLanguage.Spanish: return @"No se pudo conectar al dispositivo remoto.";
                    case TranslateLanguage.French: return @"Impossible de se connecter à l'appareil distant.";
                    case TranslateLanguage.Italian: return @"Impossibile connettersi al dispositivo remoto.";
                    default: return @"Could not connect to remote device.";
                }
            }
        }

        /// <summary>
        /// As with AddFrom_, the Turkish text attaches the suffix directly to {0}.
        /// </summary>
        public static string From_
        {
            get
            {
                switch (CurrentLanguage)
                {
                    case TranslateLanguage.English: return @"From {0}";
                    case TranslateLanguage.German: return @"Von {0}";
                    // OneDrive gives "OneDrive'dan" in Turkish and "From OneDrive" in English.
                    case TranslateLanguage.Turkish: return @"{0}'dan";
                    case TranslateLanguage.Spanish: return @"Desde {0}";
                    case TranslateLanguage.French: return @"De {0}";
                    case TranslateLanguage.Italian: return @"Da {0}";
                    default: return @"From {0}";
                }
            }
        }

        /// <summary>
        /// Italian returns the same word as in the singular.
        /// </summary>
        public static string Playlists
        {
            get
            {
                switch (CurrentLanguage)
                {
                    case TranslateLanguage.English: return @"Playlists";
                    case TranslateLanguage.German: return @"Wiedergabelisten";
                    case TranslateLanguage.Turkish: return @"Çalma listeleri";
                    case TranslateLanguage.Spanish: return @"Listas de reproducción";
                    case TranslateLanguage.French: return @"Listes de lecture";
                    case TranslateLanguage.Italian: return @"Playlist";
                    default: return @"Playlists";
                }
            }
        }

        /// <summary>
        /// Plain noun phrase with no count.
        /// </summary>
        public static string SavedTracks
        {
            get
            {
                switch (CurrentLanguage)
                {
                    case TranslateLanguage.English: return @"Saved tracks";
                    case TranslateLanguage.German: return @"Gespeicherte Lieder";
                    case TranslateLanguage.Turkish: return @"Kaydedilen şarkılar";
                    case TranslateLanguage.Spanish: return @"Canciones guardadas";
                    case TranslateLanguage.French: return @"Chansons sauvegardées";
                    case TranslateLanguage.Italian: return @"Canzoni salvate";
                    default: return @"Saved tracks";
                }
            }
        }

        /// <summary>
        /// Begins with a search symbol and a space in every language. Being non-ASCII, the symbol
        /// depends on the source encoding and on a font that has the glyph.
        /// </summary>
        public static string SearchWithSymbol
        {
            get
            {
                switch (CurrentLanguage)
                {
                    case TranslateLanguage.English: return @"⌕ Search";
                    case TranslateLanguage.German: return @"⌕ Suche";
                    case TranslateLanguage.Turkish: return @"⌕ Ara";
                    case TranslateLanguage.Spanish: return @"⌕ Búsqueda";
                    case TranslateLanguage.French: return @"⌕ Recherche";
                    case TranslateLanguage.Italian: return @"⌕ Ricerca";
                    default: return @"⌕ Search";
                }
            }
        }

        /// <summary>
        /// Plain phrase with no placeholder.
        /// </summary>
        public static string SharedWithYou
        {
            get
            {
                switch (CurrentLanguage)
                {
                    case TranslateLanguage.English: return @"Shared with you";
                    case TranslateLanguage.German: return @"Mit Ihnen geteilt";
                    case TranslateLanguage.Turkish: return @"Seninle paylaşılan";
                    case TranslateLanguage.Spanish: return @"Compartido con usted";
                    case TranslateLanguage.French: return @"Partagé avec vous";
                    case TranslateLanguage.Italian: return @"Condivisione con voi";
                    default: return @"Shared with you";
                }
            }
        }

        /// <summary>
        /// The service name and its colon are fixed in each literal; French adds a space before the
        /// colon.
        /// </summary>
        public static string SpotifySingleTracks
        {
            get
            {
                switch (CurrentLanguage)
                {
                    case TranslateLanguage.English: return @"Spotify: Single tracks";
                    case TranslateLanguage.German: return @"Spotify: Einzelne Lieder";
                    case TranslateLanguage.Turkish: return @"Spotify: Tek şarkılar";
                    case TranslateLanguage.Spanish: return @"Spotify: Canciones individuales";
                    case TranslateLanguage.French: return @"Spotify : Chansons individuelles";
                    case TranslateLanguage.Italian: return @"Spotify: Singole canzoni";
                    default: return @"Spotify: Single tracks";
                }
            }
        }

        /// <summary>
        /// Spanish and Italian return the same word.
        /// </summary>
        public static string Storage
        {
            get
            {
                switch (CurrentLanguage)
                {
                    case TranslateLanguage.English: return @"Storage";
                    case TranslateLanguage.German: return @"Speicher";
                    case TranslateLanguage.Turkish: return @"Depolama";
                    case TranslateLanguage.Spanish: return @"Memoria";
                    case TranslateLanguage.French: return @"Mémoire";
                    case TranslateLanguage.Italian: return @"Memoria";
                    default: return @"Storage";
                }
            }
        }

        /// <summary>
        /// English says Tracks, while the other languages use their word for songs.
        /// </summary>
        public static string Tracks
        {
            get
            {
                switch (CurrentLanguage)
                {
                    case TranslateLanguage.English: return @"Tracks";
                    case TranslateLanguage.German: return @"Lieder";
                    case TranslateLanguage.Turkish: return @"Şarkılar";
                    case TranslateLanguage.Spanish: return @"Canciones";
                    case TranslateLanguage.French: return @"Chansons";
                    case TranslateLanguage.Italian: return @"Canzoni";
                    default: return @"Tracks";
                }
            }
        }

        /// <summary>
        /// English, German and Spanish share the literal.
        /// </summary>
        public static string Videos
        {
            get
            {
                switch (CurrentLanguage)
                {
                    case TranslateLanguage.English: return @"Videos";
                    case TranslateLanguage.German: return @"Videos";
                    case TranslateLanguage.Turkish: return @"Videolar";
                    case TranslateLanguage.Spanish: return @"Videos";
                    case TranslateLanguage.French: return @"Vidéos";
                    case TranslateLanguage.Italian: return @"Video";
                    default: return @"Videos";
                }
            }
        }

        /// <summary>
        /// Turkish attaches a possessive suffix to the service name after an apostrophe.
        /// </summary>
        public static string YourGoogleDrive
        {
            get
            {
                switch (CurrentLanguage)
                {
                    case TranslateLanguage.English: return @"Your Google Drive";
                    case TranslateLanguage.German: return @"Ihr Google Drive";
                    case TranslateLanguage.Turkish: return @"Google Drive'ınız";
                    case TranslateLanguage.Spanish: return @"Tu Google Drive";
                    case TranslateLanguage.French: return @"Votre Google Drive";
                    case TranslateLanguage.Italian: return @"Il tuo Google Drive";
                    default: return @"Your Google Drive";
                }
            }
        }

        /// <summary>
        /// Plain phrase with no placeholder.
        /// </summary>
        public static string YourLibrary
        {
            get
            {
                switch (CurrentLanguage)
                {
                    case TranslateLanguage.English: return @"Your library";
                    case TranslateLanguage.German: return @"Ihre Bibliothek";
                    case TranslateLanguage.Turkish: return @"Kütüphanen";
                    case TranslateLanguage.Spanish: return @"Su biblioteca";
                    case TranslateLanguage.French: return @"Votre bibliothèque";
                    case TranslateLanguage.Italian: return @"La tua biblioteca";
                    default: return @"Your library";
                }
            }
        }

        /// <summary>
        /// Label ending in a colon with no trailing space; AddModeTitle is the longer prompt.
        /// </summary>
        public static string AddMode_
        {
            get
            {
                switch (CurrentLanguage)
                {
                    case TranslateLanguage.English: return @"Add mode:";
                    case TranslateLanguage.German: return @"Hinzufügemodus:";
                    case TranslateLanguage.Turkish: return @"Ekleme modu:";
                    case TranslateLanguage.Spanish: return @"Modo Añadir:";
                    case TranslateLanguage.French: return @"Mode ajout :";
                    case TranslateLanguage.Italian: return @"Modalità di aggiunta:";
                    default: return @"Add mode:";
                }
            }
        }

        /// <summary>
        /// Question that names no service, so it stays the same whatever set of services is
        /// offered.
        /// </summary>
        public static string AddMusicFromServiceQuestion
        {
            get
            {
                switch (CurrentLanguage)
                {
                    case TranslateLanguage.English: return @"Do you want to add music from one of these services?";
                    case TranslateLanguage.German: return @"Möchten Sie Musik aus einem dieser Dienste hinzufügen?";
                    case TranslateLanguage.Turkish: return @"Bu servislerden birinden müzik eklemek ister misiniz?";
                    case TranslateLanguage.Spanish: return @"¿Desea añadir música de uno de estos servicios?";
                    case TranslateLanguage.French: return @"Voulez-vous ajouter de la musique de l'un de ces services ?";
                    case TranslateLanguage.Italian: return @"Vuoi aggiungere musica da uno di questi servizi?";
                    default: return @"Do you want to add music from one of these services?";
                }
            }
        }

        /// <summary>
        /// Full sentence with a final stop in each language.
        /// </summary>
        public static string CannotAccessStorage
        {
            get
            {
                switch (CurrentLanguage)
                {
                    case TranslateLanguage.English: return @"App cannot access storage.";
                    case TranslateLanguage.German: return @"Die App kann nicht auf den Speicher zugreifen.";
                    case TranslateLanguage.Turkish: return @"Uygulama depolamaya erişemiyor.";
                    case TranslateLanguage.Spanish: return @"La aplicación no puede acceder al almacenamiento.";
                    case TranslateLanguage.French: return @"L'application ne peut pas accéder au stockage.";
                    case TranslateLanguage.Italian: return @"L'applicazione non può accedere allo storage.";
                    default: return @"App cannot access storage.";
                }
            }
        }

        /// <summary>
        /// Written in capitals in each literal.
        /// </summary>
        public static string DONE
        {
            get
            {
                switch (CurrentLanguage)
                {
                    case TranslateLanguage.English: return @"DONE";
                    case TranslateLanguage.German: return @"FERTIG";
                    case TranslateLanguage.Turkish: return @"TAMAM";
                    case TranslateLanguage.Spanish: return @"HECHO";
                    case TranslateLanguage.French: return @"FAIT";
                    case TranslateLanguage.Italian: return @"FATTO";
                    default: return @"DONE";
                }
            }
        }

        /// <summary>
        /// Plain caption with no placeholder.
        /// </summary>
        public static string GrantAccess
        {
            get
            {
                switch (CurrentLanguage)
                {
                    case TranslateLanguage.English: return @"Grant access";
                    case TranslateLanguage.German: return @"Zugriff gewähren";
                    case TranslateLanguage.Turkish: return @"Erişim ver";
                    case TranslateLanguage.Spanish: return @"Conceder acceso";
                    case TranslateLanguage.French: return @"Accorder l'accès";
                    case TranslateLanguage.Italian: return @"Concessione dell'accesso";
                    default: return @"Grant access";
                }
            }
        }

        /// <summary>
        /// Written in capitals in each literal. The Turkish text contains the dotted capital I.
        /// </summary>
        public static string NEXT
        {
            get
            {
                switch (CurrentLanguage)
                {
                    case TranslateLanguage.English: return @"NEXT";
                    case TranslateLanguage.German: return @"WEITER";
                    case TranslateLanguage.Turkish: return @"SONRAKİ";
                    case TranslateLanguage.Spanish: return @"SIGUIENTE";
                    case TranslateLanguage.French: return @"SUIVANT";
                    case TranslateLanguage.Italian: return @"SUCCESSIVO";
                    default: return @"NEXT";
                }
            }
        }

        /// <summary>
        /// Starts with the short edition label and a colon in each language; French has a space
        /// before the colon.
        /// </summary>
        public static string RspProClickForMoreInfo
        {
            get
            {
                switch (CurrentLanguage)
                {
                    case TranslateLanguage.English: return @"RSP PRO: Click here for more info";
                    case TranslateLanguage.German: return @"RSP PRO: Klicken Sie hier für weitere Informationen";
                    case TranslateLanguage.Turkish: return @"RSP PRO: Daha fazla bilgi için buraya tıklayın";
                    case TranslateLanguage.Spanish: return @"RSP PRO: Haga clic aquí para más información";
                    case TranslateLanguage.French: return @"RSP PRO : Cliquez ici pour plus d'informations";
                    case TranslateLanguage.Italian: return @"RSP PRO: Clicca qui per maggiori informazioni";
                    default: return @"RSP PRO: Click here for more info";
                }
            }
        }

        /// <summary>
        /// Ends in a colon without a trailing space in every branch, unlike SelectedFolders_, which
        /// ends in a space in most languages.
        /// </summary>
        public static string SelectedFiles_
        {
            get
            {
                switch (CurrentLanguage)
                {
                    case TranslateLanguage.English: return @"Selected files:";
                    case TranslateLanguage.German: return @"Ausgewählte Dateien:";
                    case TranslateLanguage.Turkish: return @"Seçilen dosyalar:";
                    case TranslateLanguage.Spanish: return @"Archivos seleccionados:";
                    case TranslateLanguage.French: return @"Fichiers sélectionnés :";
                    case TranslateLanguage.Italian: return @"File selezionati:";
                    default: return @"Selected files:";
                }
            }
        }

        /// <summary>
        /// Prefix with a trailing space in most languages: Music appended gives "Selected folders:
        /// Music" in English.
        /// </summary>
        public static string SelectedFolders_
        {
            get
            {
                switch (CurrentLanguage)
                {
                    case TranslateLanguage.English: return @"Selected folders: ";
                    case TranslateLanguage.German: return @"Ausgewählte Ordner: ";
                    case TranslateLanguage.Turkish: return @"Seçilen klasörler:";
                    case TranslateLanguage.Spanish: return @"Carpetas seleccionadas: ";
                    case TranslateLanguage.French: return @"Dossiers sélectionnés : ";
                    case TranslateLanguage.Italian: return @"Cartelle selezionate: ";
                    default: return @"Selected folders: ";
                }
            }
        }

        /// <summary>
        /// Prompt ending in a colon without a trailing space.
        /// </summary>
        public static string SelectYourMusicFolders_
        {
            get
            {
                switch (CurrentLanguage)
                {
                    case TranslateLanguage.English: return @"Select your music folders:";
                    case TranslateLanguage.German: return @"Wählen Sie Ihre Musikordner aus:";
                    case TranslateLanguage.Turkish: return @"Müzik klasörlerinizi seçin:";
                    case TranslateLanguage.Spanish: return @"Seleccione sus carpetas de música:";
                    case TranslateLanguage.French: return @"Sélectionnez vos dossiers musicaux :";
                    case TranslateLanguage.Italian: return @"Selezionare le cartelle musicali:";
                    default: return @"Select your music folders:";
                }
            }
        }

        /// <summary>
        /// Ends with a colon. English and Italian spell out the app name, the others use the short
        /// form.
        /// </summary>
        public static string ThenYouHaveToBuyPro
        {
            get
            {
                switch (CurrentLanguage)
                {
                    case TranslateLanguage.English: return @"Then you have to buy REAL Shuffle Player PRO:";
                    case TranslateLanguage.German: return @"Dann müssen Sie RSP PRO kaufen:";
                    case TranslateLanguage.Turkish: return @"O zaman RSP PRO'yu satın almalısınız:";
                    case TranslateLanguage.Spanish: return @"Entonces tienes que comprar RSP PRO:";
                    case TranslateLanguage.French: return @"Ensuite, vous devez acheter RSP PRO :";
                    case TranslateLanguage.Italian: return @"Poi devi comprare REAL Shuffle Player PRO:";
                    default: return @"Then you have to buy REAL Shuffle Player PRO:";
                }
            }
        }

        /// <summary>
        /// Ends with an exclamation mark in each language; French has a space before it.
        /// </summary>
        public static string WelcomeText
        {
            get
            {
                switch (CurrentLanguage)
                {
                    case TranslateLanguage.English: return @"Welcome to REAL Shuffle Player!";
                    case TranslateLanguage.German: return @"Willkommen beim REAL Shuffle Player!";
                    case TranslateLanguage.Turkish: return @"REAL Shuffle Player'a Hoşgeldiniz!";
                    case TranslateLanguage.Spanish: return @"Bienvenido a REAL Shuffle Player!";
                    case TranslateLanguage.French: return @"Bienvenue sur REAL Shuffle Player !";
                    case TranslateLanguage.Italian: return @"Benvenuti a REAL Shuffle Player!";
                    default: return @"Welcome to REAL Shuffle Player!";
                }
            }
        }

        /// <summary>
        /// Question form. YouTubeVideoAddDialogQuestion is the video counterpart.
        /// </summary>
        public static string WhereDoYouWantToAddTheSongs
        {
            get
            {
                switch (CurrentLanguage)
                {
                    case TranslateLanguage.English: return @"Where do you want to add the songs?";
                    case TranslateLanguage.German: return @"Wo möchten Sie die Songs hinzufügen?";
                    case TranslateLanguage.Turkish: return @"Şarkıları nereye eklemek istersin?";
                    case TranslateLanguage.Spanish: return @"¿Dónde quieres añadir las canciones?";
                    case TranslateLanguage.French: return @"Où voulez-vous ajouter les chansons ?";
                    case TranslateLanguage.Italian: return @"Dove vuoi aggiungere le canzoni?";
                    default: return @"Where do you want to add the songs?";
                }
            }
        }

        /// <summary>
        /// Full sentence with a final stop and no placeholder.
        /// </summary>
        public static string YouCanClickOnTheButtonsAbove
        {
            get
            {
                switch (CurrentLanguage)
                {
                    case TranslateLanguage.English: return @"You can click on the buttons above.";
                    case TranslateLanguage.German: return @"Sie können auf die obigen Buttons klicken.";
                    case TranslateLanguage.Turkish: return @"Yukarıdaki düğmelere tıklayabilirsiniz.";
                    case TranslateLanguage.Spanish: return @"Puede hacer clic en los botones de arriba.";
                    case TranslateLanguage.French: return @"Vous pouvez cliquer sur les boutons ci-dessus.";
                    case TranslateLanguage.Italian: return @"È possibile fare clic sui pulsanti qui sopra.";
                    default: return @"You can click on the buttons above.";
                }
            }
        }

        /// <summary>
        /// {0} is the current step and {1} is the total; for example 2 and 5 give "Step 2/5".
        /// </summary>
        public static string Step0_1
        {
            get
            {
                switch (CurrentLanguage)
                {
                    case TranslateLanguage.English: return @"Step {0}/{1}";
                    case TranslateLanguage.German: return @"Schritt {0}/{1}";
                    case TranslateLanguage.Turkish: return @"Adım {0}/{1}";
                    case TranslateLanguage.Spanish: return @"Paso {0}/{1}";
                    // French begins with an accented capital E: 1 and 3 give "Étape 1/3".
                    case TranslateLanguage.French: return @"Étape {0}/{1}";
                    case TranslateLanguage.Italian: return @"Passo {0}/{1}";
                    default: return @"Step {0}/{1}";
                }
            }
        }

        /// <summary>
        /// One of five Spotify guidance sentences, with install, login, offline and update. Each is
        /// a full sentence with a stop and no placeholder.
        /// </summary>
        public static string EnsureValidSpotifyConfiguration
        {
            get
            {
                switch (CurrentLanguage)
                {
                    case TranslateLanguage.English: return @"Ensure that you have the Spotify app with a logged in Spotify Premium user.";
                    case TranslateLanguage.German: return @"Stellen Sie sicher, dass Sie die Spotify-App mit einem angemeldeten Spotify Premium-Benutzer haben.";
                    case TranslateLanguage.Turkish: return @"Spotify uygulamasının oturum açmış bir Spotify Premium kullanıcısına sahip olduğundan emin olun.";
                    case TranslateLanguage.Spanish: return @"Asegúrate de que tienes la aplicación Spotify con un usuario registrado en Spotify Premium.";
                    case TranslateLanguage.French: return @"Assurez-vous d'avoir l'application Spotify avec un utilisateur Spotify Premium connecté.";
                    case TranslateLanguage.Italian: return @"Assicurati di avere l'applicazione Spotify con un utente Spotify Premium connesso.";
                    default: return @"Ensure that you have the Spotify app with a logged in Spotify Premium user.";
                }
            }
        }

        /// <summary>
        /// Guidance sentence with a final stop and no placeholder.
        /// </summary>
        public static string PleaseDisableOfflineModeInSpotify
        {
            get
            {
                switch (CurrentLanguage)
                {
                    case TranslateLanguage.English: return @"Please disable offline mode in the Spotify app.";
                    case TranslateLanguage.German: return @"Bitte deaktivieren Sie den Offline-Modus in der Spotify-App.";
                    case TranslateLanguage.Turkish: return @"Lütfen Spotify uygulamasında çevrimdışı modu devre dışı bırakın.";
                    case TranslateLanguage.Spanish: return @"Desactiva el modo sin conexión en la aplicación Spotify.";
                    case TranslateLanguage.French: return @"Veuillez désactiver le mode hors connexion dans l'application Spotify.";
                    case TranslateLanguage.Italian: return @"Disattivare la modalità offline nell'applicazione Spotify.";
                    default: return @"Please disable offline mode in the Spotify app.";
                }
            }
        }

        /// <summary>
        /// Guidance sentence with a final stop and no placeholder.
        /// </summary>
        public static string PleaseInstallSpotifyApp
        {
            get
            {
                switch (CurrentLanguage)
                {
                    case TranslateLanguage.English: return @"Please install the Spotify app from the app store.";
                    case TranslateLanguage.German: return @"Bitte installieren Sie die Spotify App aus dem App Store.";
                    case TranslateLanguage.Turkish: return @"Lütfen Spotify uygulamasını uygulama mağazasından yükleyin.";
                    case TranslateLanguage.Spanish: return @"Por favor, instala la aplicación Spotify desde la tienda de aplicaciones.";
                    case TranslateLanguage.French: return @"Veuillez installer l'application Spotify à partir de l'app store.";
                    case TranslateLanguage.Italian: return @"Installare l'app Spotify dall'app store.";
                    default: return @"Please install the Spotify app from the app store.";
                }
            }
        }

        /// <summary>
        /// Guidance sentence with a final stop and no placeholder.
        /// </summary>
        public static string PleaseLoginToSpotify
        {
            get
            {
                switch (CurrentLanguage)
                {
                    case TranslateLanguage.English: return @"Please login to your Spotify Premium account in the Spotify app.";
                    case TranslateLanguage.German: return @"Bitte loggen Sie sich in der Spotify App in Ihr Spotify Premium Konto ein.";
                    case TranslateLanguage.Turkish: return @"Lütfen Spotify uygulamasında Spotify Premium hesabınıza giriş yapın.";
                    case TranslateLanguage.Spanish: return @"Por favor, inicia sesión en tu cuenta Spotify Premium en la aplicación Spotify.";
                    case TranslateLanguage.French: return @"Veuillez vous connecter à votre compte Spotify Premium dans l'application Spotify.";
                    case TranslateLanguage.Italian: return @"Effettua il login al tuo account Spotify Premium nell'app Spotify.";
                    default: return @"Please login to your Spotify Premium account in the Spotify app.";
                }
            }
        }

        /// <summary>
        /// Guidance sentence with a final stop and no placeholder.
        /// </summary>
        public static string PleaseUpdateSpotify
        {
            get
            {
                switch (CurrentLanguage)
                {
                    case TranslateLanguage.English: return @"Please update the Spotify app.";
                    case TranslateLanguage.German: return @"Bitte aktualisieren Sie die Spotify App.";
                    case TranslateLanguage.Turkish: return @"Lütfen Spotify uygulamasını güncelleyin.";
                    case TranslateLanguage.Spanish: return @"Por favor, actualiza la aplicación Spotify.";
                    case TranslateLanguage.French: return @"Veuillez mettre à jour l'application Spotify.";
                    case TranslateLanguage.Italian: return @"Aggiornare l'app Spotify.";
                    default: return @"Please update the Spotify app.";
                }
            }
        }

        /// <summary>
        /// The service name is written as one word before Support and as two words in the
        /// description.
        /// </summary>
        public static string PRO_BENEFITS_GoogleDrive
        {
            get
            {
                switch (CurrentLanguage)
                {
                    case TranslateLanguage.English: return @"GoogleDrive-Support: Stream your music from Google Drive";
                    case TranslateLanguage.German: return @"GoogleDrive-Unterstützung: Streamen Sie Ihre Musik von Google Drive aus.";
                    case TranslateLanguage.Turkish: return @"GoogleDrive-Destek: Müziğinizi Google Drive'dan dinleyin ";
                    case TranslateLanguage.Spanish: return @"GoogleDrive-Support: Transmita su música desde Google Drive";
                    case TranslateLanguage.French: return @"Support GoogleDrive : Diffusez votre musique depuis Google Drive";
                    case TranslateLanguage.Italian: return @"Supporto GoogleDrive: musica in streaming da Google Drive";
                    default: return @"GoogleDrive-Support: Stream your music from Google Drive";
                }
            }
        }

        /// <summary>
        /// Bullet that states the premium requirement in brackets in every language.
        /// </summary>
        public static string PRO_BENEFITS_Spotify
        {
            get
            {
                switch (CurrentLanguage)
                {
                    case TranslateLanguage.English: return @"Spotify-Support: Stream your music from Spotify (Spotify Premium required)";
                    case TranslateLanguage.German: return @"Spotify-Unterstützung: Streamen Sie Musik von Spotify (Spotify Premium erforderlich)";
                    case TranslateLanguage.Turkish: return @"Spotify-Destek: Müziğinizi Spotify'dan dinleyin (Spotify Premium gereklidir)";
                    case TranslateLanguage.Spanish: return @"Spotify-Support: Transmita su música desde Spotify (se requiere Spotify Premium)";
                    case TranslateLanguage.French: return @"Support Spotify: Diffusez votre musique depuis Spotify (Spotify Premium requis)";
                    case TranslateLanguage.Italian: return @"Supporto Spotify: musica in streaming da Spotify (è richiesto Spotify Premium)";
                    default: return @"Spotify-Support: Stream your music from Spotify (Spotify Premium required)";
                }
            }
        }

        /// <summary>
        /// Two sentences in one paragraph, with no line breaks and no placeholder.
        /// </summary>
        public static string CantMixSpotifyWithOtherMusicServices
        {
            get
            {
                switch (CurrentLanguage)
                {
                    case TranslateLanguage.English: return @"Due to legal reasons, it is not possible to mix content from Spotify with other music services. However, you can mix Spotify content with your local music or other Spotify content.";
                    case TranslateLanguage.German: return @"Aus rechtlichen Gründen ist es nicht möglich, Inhalte von Spotify mit anderen Musikdiensten zu vermischen. Sie können jedoch Spotify-Inhalte mit Ihrer lokalen Musik oder anderen Spotify-Inhalten kombinieren.";
                    case TranslateLanguage.Turkish: return @"Yasal nedenlerden dolayı, Spotify'dan gelen içeriği diğer müzik hizmetleriyle karıştırmak mümkün değildir. Ancak, Spotify içeriğini yerel müziğiniz veya diğer Spotify içeriğinizle karıştırabilirsiniz.";
                    case TranslateLanguage.Spanish: return @"Por razones legales, no es posible mezclar contenido de Spotify con otros servicios de música. Sin embargo, puedes mezclar contenido de Spotify con tu música local u otro contenido de Spotify.";
                    case TranslateLanguage.French: return @"Pour des raisons légales, il n'est pas possible de mélanger le contenu de Spotify avec d'autres services musicaux. Cependant, vous pouvez mélanger du contenu Spotify avec votre musique locale ou d'autres contenus Spotify.";
                    case TranslateLanguage.Italian: return @"Per motivi legali, non è possibile mescolare i contenuti di Spotify con altri servizi musicali. Tuttavia, è possibile mescolare i contenuti Spotify con la musica locale o altri contenuti Spotify.";
                    default: return @"Due to legal reasons, it is not possible to mix content from Spotify with other music services. However, you can mix Spotify content with your local music or other Spotify content.";
                }
            }
        }

        /// <summary>
        /// French keeps the English word.
        /// </summary>
        public static string Dark
        {
            get
            {
                switch (CurrentLanguage)
                {
                    case TranslateLanguage.English: return @"Dark";
                    case TranslateLanguage.German: return @"Dunkel";
                    case TranslateLanguage.Turkish: return @"Karanlık";
                    case TranslateLanguage.Spanish: return @"Oscuro";
                    case TranslateLanguage.French: return @"Dark";
                    case TranslateLanguage.Italian: return @"Scuro";
                    default: return @"Dark";
                }
            }
        }

        /// <summary>
        /// Dark, Light and System are the theme option texts, and Theme_Text is their label.
        /// </summary>
        public static string Light
        {
            get
            {
                switch (CurrentLanguage)
                {
                    case TranslateLanguage.English: return @"Light";
                    case TranslateLanguage.German: return @"Hell";
                    case TranslateLanguage.Turkish: return @"Parlak";
                    case TranslateLanguage.Spanish: return @"Luz";
                    case TranslateLanguage.French: return @"Lumière";
                    case TranslateLanguage.Italian: return @"Luce";
                    default: return @"Light";
                }
            }
        }

        /// <summary>
        /// This property name hides the System namespace inside this class, so any use of that
        /// namespace within the class needs the global:: prefix.
        /// </summary>
        public static string System
        {
            get
            {
                switch (CurrentLanguage)
                {
                    case TranslateLanguage.English: return @"System";
                    case TranslateLanguage.German: return @"System";
                    case TranslateLanguage.Turkish: return @"Sistem";
                    case TranslateLanguage.Spanish: return @"Sistema";
                    case TranslateLanguage.French: return @"Système";
                    case TranslateLanguage.Italian: return @"Sistema";
                    default: return @"System";
                }
            }
        }
        /// <summary>
        /// German keeps the English word Theme; French adds the space before the colon.
        /// </summary>
        public static string Theme_Text
        {
            get
            {
                switch (CurrentLanguage)
                {
                    case TranslateLanguage.English: return @"Theme:";
                    case TranslateLanguage.German: return @"Theme:";
                    case TranslateLanguage.Turkish: return @"Tema:";
                    case TranslateLanguage.Spanish: return @"Tema:";
                    case TranslateLanguage.French: return @"Thème :";
                    case TranslateLanguage.Italian: return @"Tema:";
                    default: return @"Theme:";
                }
            }
        }
    }
}
