/*
 * Holds the app's user-facing texts as static readonly LocalizedString fields, each built by a
 * collection initializer that pairs a Locale with its text. Static initialization creates all
 * fields once, in declaration order, before any member is first read. Callers take a field and
 * read its text through the `_` member, as CommandActionFactory does for CALL, CANCEL, OPEN and
 * OPEN_WEB_LINK_VERIFICATION. Most entries carry both EL and EN, but the run from INTEREST to
 * MY_PROGRAMS carries EL only. What an EN lookup returns for those depends on how LocalizedString
 * treats a missing locale.
 */
using Zenmelio.Helpers;

namespace Zenmelio.Localization
{
    public static class Strings
    {
        /// <summary>
        /// Each pair in the braces compiles to one Add(Locale, string) call, so LocalizedString has
        /// to be enumerable and expose that Add. Supporting a third language means one more pair in
        /// every field. readonly fixes only the field reference, not the entries added here.
        /// </summary>
        public static readonly LocalizedString YES = new LocalizedString()
        {
            { Locale.EL, "Ναι" },
            { Locale.EN, "Yes" }
        };

        public static readonly LocalizedString NO = new LocalizedString()
        {
            { Locale.EL, "Όχι" },
            { Locale.EN, "No" }
        };

        /// <summary>
        /// This is the accept button of the Android call confirmation in MakePhoneCall. Choosing it
        /// makes DisplayAlert return true, and the dial goes ahead.
        /// </summary>
        public static readonly LocalizedString CALL = new LocalizedString()
        {
            { Locale.EL, "Κλήση" },
            { Locale.EN, "Call" }
        };

        /// <summary>
        /// Both confirmations in CommandActionFactory use this as their cancel button. Choosing it
        /// makes DisplayAlert return false, and the method returns without launching anything.
        /// </summary>
        public static readonly LocalizedString CANCEL = new LocalizedString()
        {
            { Locale.EL, "Άκυρο" },
            { Locale.EN, "Cancel" }
        };

        /// <summary>
        /// OpenWeblink uses this as the accept button, with OPEN_WEB_LINK_VERIFICATION as the alert
        /// title.
        /// </summary>
        public static readonly LocalizedString OPEN = new LocalizedString()
        {
            { Locale.EL, "Άνοιγμα" },
            { Locale.EN, "Open" }
        };

        public static readonly LocalizedString ERROR = new LocalizedString()
        {
            { Locale.EL, "Σφάλμα" },
            { Locale.EN, "Error" }
        };

        /// <summary>
        /// The two locales differ in content here: the EL text also names active members, while EN
        /// is the bare verb. Review both when the wording changes.
        /// </summary>
        public static readonly LocalizedString ENTER = new LocalizedString()
        {
            { Locale.EL, "Είσοδος - Ενεργά μέλη" },
            { Locale.EN, "Enter" }
        };

        public static readonly LocalizedString BACK = new LocalizedString()
        {
            { Locale.EL, "Πίσω" },
            { Locale.EN, "Back" }
        };

        public static readonly LocalizedString NEXT = new LocalizedString()
        {
            { Locale.EL, "Επόμενο" },
            { Locale.EN, "Next" }
        };

        public static readonly LocalizedString EXIT = new LocalizedString()
        {
            { Locale.EL, "Έξοδος" },
            { Locale.EN, "Exit" }
        };

        /// <summary>
        /// This is the general fallback message. GENERIC_DATA_FETCH_ERROR below is the narrower one
        /// for failed data loads.
        /// </summary>
        public static readonly LocalizedString GENERIC_ERROR = new LocalizedString()
        {
            { Locale.EL, "Παρουσιάστηκε σφάλμα" },
            { Locale.EN, "An error occured" }
        };

        public static readonly LocalizedString GENERIC_DATA_FETCH_ERROR = new LocalizedString()
        {
            { Locale.EL, "Αποτυχία λήψης δεδομένων" },
            { Locale.EN, "Failed to fetch data" }
        };

        /// <summary>
        /// OpenWeblink shows this as the alert title and passes null as the message. This question
        /// and the OPEN and CANCEL buttons are therefore all the user sees before the browser
        /// opens.
        /// </summary>
        public static readonly LocalizedString OPEN_WEB_LINK_VERIFICATION = new LocalizedString()
        {
            { Locale.EL, "Επιθυμείτε να ανοίξει ο σχετικός σύνδεσμος;" },
            { Locale.EN, "Do you wish to navigate to the web link?" }
        };

        public static readonly LocalizedString CONTACT_GYM = new LocalizedString()
        {
            { Locale.EL, "Παρακαλώ επικοινωνήστε με την γραμματεία" },
            { Locale.EN, "Please contact your gym" }
        };

        /// <summary>
        /// This begins the password-change texts, which run through VERIFY_PASSWORD. The EL texts
        /// keep the word password in Latin letters, so a text search needs both scripts.
        /// </summary>
        public static readonly LocalizedString CHANGE_PASSWORD_PROMPT = new LocalizedString()
        {
            { Locale.EL, "Παρακαλώ εισάγετε και επαληθεύστε το νέο σας password" },
            { Locale.EN, "Please enter and verify your new password" }
        };

        public static readonly LocalizedString UNEQUAL_PASSWORDS = new LocalizedString()
        {
            { Locale.EL, "Τα password δεν ταιριάζουν" },
            { Locale.EN, "Passwords do not match" }
        };

        public static readonly LocalizedString PASSWORD_CHANGED = new LocalizedString()
        {
            { Locale.EL, "Το password καταχωρήθηκε με επιτυχία" },
            { Locale.EN, "Password was successfully registered" }
        };

        /// <summary>
        /// The count 5 is written into both texts rather than filled in at run time. Both locales
        /// must be edited together if that number changes.
        /// </summary>
        public static readonly LocalizedString INVALID_PASSWORD_LENGTH = new LocalizedString()
        {
            { Locale.EL, "Παρακαλώ εισάγετε τουλάχιστον 5 χαρακτήρες" },
            { Locale.EN, "Please enter at least 5 characters" }
        };

        public static readonly LocalizedString NEW_PASSWORD = new LocalizedString()
        {
            { Locale.EL, "Νέο Password" },
            { Locale.EN, "New Password" }
        };

        public static readonly LocalizedString VERIFY_PASSWORD = new LocalizedString()
        {
            { Locale.EL, "Επαλήθευση Password" },
            { Locale.EN, "Verify Password" }
        };

        public static readonly LocalizedString GYMS = new LocalizedString()
        {
            { Locale.EL, "Γυμναστήρια" },
            { Locale.EN, "Gyms" }
        };

        public static readonly LocalizedString TERMS = new LocalizedString()
        {
            { Locale.EL, "Όροι Χρήσης" },
            { Locale.EN, "Terms of Use" }
        };

        public static readonly LocalizedString USERNAME = new LocalizedString()
        {
            { Locale.EL, "Όνομα Χρήστη" },
            { Locale.EN, "Username" }
        };

        public static readonly LocalizedString PASSWORD = new LocalizedString()
        {
            { Locale.EL, "Κωδικός" },
            { Locale.EN, "Password" }
        };

        public static readonly LocalizedString ATTENTION = new LocalizedString()
        {
            { Locale.EL, "Προσοχή" },
            { Locale.EN, "Attention" }
        };

        public static readonly LocalizedString SUCCESS = new LocalizedString()
        {
            { Locale.EL, "Επιτυχία" },
            { Locale.EN, "Success" }
        };

        public static readonly LocalizedString I_FORGOT = new LocalizedString()
        {
            { Locale.EL, "Ξέχασα τον κωδικό μου" },
            { Locale.EN, "I forgot my password" }
        };

        /// <summary>
        /// NON_EXISTENT_USER and INCORRECT_PASSWORD are separate messages, one for an unknown
        /// username and one for a wrong password.
        /// </summary>
        public static readonly LocalizedString NON_EXISTENT_USER = new LocalizedString()
        {
            { Locale.EL, "Το username δεν υπάρχει ή είναι λανθασμένο" },
            { Locale.EN, "The username does not exist or is wrong" }
        };

        public static readonly LocalizedString INCORRECT_PASSWORD = new LocalizedString()
        {
            { Locale.EL, "Το password ειναι λανθασμένο. Δοκιμάστε ξανά." },
            { Locale.EN, "The password is wrong. Please try again." }
        };

        /// <summary>
        /// This is the question for a cancellation request. CANCELLATION_ERROR below is the
        /// matching failure text.
        /// </summary>
        public static readonly LocalizedString CONFIRM_CANCELLATION = new LocalizedString()
        {
            { Locale.EL, "Επιθυμείτε να αιτηθείτε ακύρωση του ραντεβού;" },
            { Locale.EN, "Do you wish to request a cancellation?" }
        };

        public static readonly LocalizedString CANCELLATION_ERROR = new LocalizedString()
        {
            { Locale.EL, "Η ακύρωση δεν ολοκληρώθηκε." },
            { Locale.EN, "The cancellation was unsuccessful." }
        };

        /// <summary>
        /// SUBSCRIPTIONS, SESSIONS, SESSIONS_RECORDS and MESSAGES are short section titles. Keep
        /// them brief in both locales.
        /// </summary>
        public static readonly LocalizedString SUBSCRIPTIONS = new LocalizedString()
        {
            { Locale.EL, "Συνδρομές" },
            { Locale.EN, "Subscriptions" }
        };

        public static readonly LocalizedString SESSIONS = new LocalizedString()
        {
            { Locale.EL, "Ραντεβού" },
            { Locale.EN, "Sessions" }
        };

        public static readonly LocalizedString SESSIONS_RECORDS = new LocalizedString()
        {
            { Locale.EL, "Ιστορικό" },
            { Locale.EN, "Sessions' records" }
        };

        public static readonly LocalizedString MESSAGES = new LocalizedString()
        {
            { Locale.EL, "Μηνύματα" },
            { Locale.EN, "Messages" }
        };

        /// <summary>
        /// CANCELLATION, CANCELED and CANCELLATIONS are three separate fields for the noun, the
        /// past tense and the plural. Each has its own EL and EN text.
        /// </summary>
        public static readonly LocalizedString CANCELLATION = new LocalizedString()
        {
            { Locale.EL, "Άκύρωση" },
            { Locale.EN, "Cancellation" }
        };

        /// <summary>
        /// This starts the empty-state messages, one per kind of list, through NO_MESSAGES.
        /// NO_EVENTS further down belongs to the same pattern.
        /// </summary>
        public static readonly LocalizedString NO_FUTURE_SESSIONS = new LocalizedString()
        {
            { Locale.EL, "Δεν υπάρχουν προγραμματισμένα ραντεβού" },
            { Locale.EN, "There are no scheduled appointments" }
        };

        public static readonly LocalizedString NO_SUBSCRIPTIONS = new LocalizedString()
        {
            { Locale.EL, "Δεν υπάρχουν συνδρομές" },
            { Locale.EN, "There are no subscriptions" }
        };

        public static readonly LocalizedString NO_CONTRACTS = new LocalizedString()
        {
            { Locale.EL, "Δεν υπάρχουν συμφωνητικά" },
            { Locale.EN, "There are no contracts" }
        };

        public static readonly LocalizedString NO_MESSAGES = new LocalizedString()
        {
            { Locale.EL, "Δεν υπάρχουν μηνύματα" },
            { Locale.EN, "There are no messages" }
        };

        public static readonly LocalizedString BOOK_SESSION = new LocalizedString()
        {
            { Locale.EL, "Κλείσε ραντεβού" },
            { Locale.EN, "Book session" }
        };

        public static readonly LocalizedString ABSENCE = new LocalizedString()
        {
            { Locale.EL, "Απουσία" },
            { Locale.EN, "Absence" }
        };

        public static readonly LocalizedString CANCELED = new LocalizedString()
        {
            { Locale.EL, "Άκυρώθηκε" },
            { Locale.EN, "Canceled" }
        };

        /// <summary>
        /// ATTENDANCE_REGISTRATION through ATTENDANCE_SAVE_SUCCESS cover saving attendance.
        /// SESSION_IS_ALREADY_ASSIGNED is the case where another trainer saved first.
        /// </summary>
        public static readonly LocalizedString ATTENDANCE_REGISTRATION = new LocalizedString()
        {
            { Locale.EL, "Καταχώρηση Παρουσιών" },
            { Locale.EN, "Attendance Registration" }
        };

        public static readonly LocalizedString SAVE = new LocalizedString()
        {
            { Locale.EL, "Καταχώρηση" },
            { Locale.EN, "Save" }
        };

        public static readonly LocalizedString SESSION_ATTENDANCE_SAVE_CONFIRMATION = new LocalizedString()
        {
            { Locale.EL, "Να καταχωρηθούν οι παρουσίες;" },
            { Locale.EN, "Do you wish to save the attendance?" }
        };

        public static readonly LocalizedString SESSION_IS_ALREADY_ASSIGNED = new LocalizedString()
        {
            { Locale.EL, "Έχουν ήδη καταχωρηθεί παρουσίες από διαφορετικό γυμναστή" },
            { Locale.EN, "Attendance has already been saved by a different trainer" }
        };

        public static readonly LocalizedString ATTENDANCE_SAVE_SUCCESS = new LocalizedString()
        {
            { Locale.EL, "Οι παρουσίες καταχωρήθηκαν" },
            { Locale.EN, "Attendance has been saved" }
        };

        /// <summary>
        /// TIME_SUBSCRIPTION and SESSIONS_SUBSCRIPTION name the two subscription kinds. Each has
        /// its own info prefix below.
        /// </summary>
        public static readonly LocalizedString TIME_SUBSCRIPTION = new LocalizedString()
        {
            { Locale.EL, "Χρονοσυνδρομή" },
            { Locale.EN, "Time subscription" }
        };

        public static readonly LocalizedString SESSIONS_SUBSCRIPTION = new LocalizedString()
        {
            { Locale.EL, "Συνεδρίες" },
            { Locale.EN, "Sessions subscription" }
        };

        /// <summary>
        /// Both texts end in a space so a date can be appended directly. Trimming that space would
        /// join the last word to the value.
        /// </summary>
        public static readonly LocalizedString TIME_SUBSCRIPTION_INFO_PREFIX = new LocalizedString()
        {
            { Locale.EL, "Λήγει στις " },
            { Locale.EN, "Expires on " }
        };

        /// <summary>
        /// This ends in a colon and a space, ready for a number to be appended. For example,
        /// appending 3 to the EN text gives "Sessions remaining: 3".
        /// </summary>
        public static readonly LocalizedString SESSIONS_SUBSCRIPTION_INFO_PREFIX = new LocalizedString()
        {
            { Locale.EL, "Συνεδρίες που απομένουν: " },
            { Locale.EN, "Sessions remaining: " }
        };

        /// <summary>
        /// This is the deletion question, paired with MESSAGE_DELETION_SUCCESS for the result.
        /// </summary>
        public static readonly LocalizedString CONFIRM_MESSAGE_DELETION = new LocalizedString()
        {
            { Locale.EL, "Να διαγραφεί το μήνυμα;" },
            { Locale.EN, "Should the message be deleted?" }
        };

        public static readonly LocalizedString MESSAGE_DELETION_SUCCESS = new LocalizedString()
        {
            { Locale.EL, "Το μήνυμα διαγράφηκε" },
            { Locale.EN, "The message was deleted" }
        };

        /// <summary>
        /// PAYMENT, TOTAL_AMOUNT and REMAINING_AMOUNT are labels only. No amount is formatted into
        /// these texts.
        /// </summary>
        public static readonly LocalizedString PAYMENT = new LocalizedString()
        {
            { Locale.EL, "Δόση" },
            { Locale.EN, "Payment" }
        };

        public static readonly LocalizedString TOTAL_AMOUNT = new LocalizedString()
        {
            { Locale.EL, "Χρέωση" },
            { Locale.EN, "Total" }
        };

        public static readonly LocalizedString REMAINING_AMOUNT = new LocalizedString()
        {
            { Locale.EL, "Υπόλοιπο" },
            { Locale.EN, "Remaining" }
        };

        /// <summary>
        /// ATTENDANCES, ABSENCES and CANCELLATIONS are plural labels, set apart from the singular
        /// ABSENCE and CANCELLATION fields above.
        /// </summary>
        public static readonly LocalizedString ATTENDANCES = new LocalizedString()
        {
            { Locale.EL, "Παρουσίες" },
            { Locale.EN, "Attendances" }
        };

        public static readonly LocalizedString ABSENCES = new LocalizedString()
        {
            { Locale.EL, "Απουσίες" },
            { Locale.EN, "Absences" }
        };

        public static readonly LocalizedString CANCELLATIONS = new LocalizedString()
        {
            { Locale.EL, "Ακυρώσεις" },
            { Locale.EN, "Cancellations" }
        };

        public static readonly LocalizedString DEMO_SESSION = new LocalizedString()
        {
            { Locale.EL, "Δοκιμαστικό" },
            { Locale.EN, "Demo" }
        };

        /// <summary>
        /// This is the title for a failed logout. LOG_OUT_ERROR_MESSAGE below is the body text that
        /// suggests checking connectivity.
        /// </summary>
        public static readonly LocalizedString LOG_OUT_ERROR = new LocalizedString()
        {
            { Locale.EL, "Σφάλμα αποσύνδεσης" },
            { Locale.EN, "Logout error" }
        };

        public static readonly LocalizedString LOG_OUT_ERROR_MESSAGE = new LocalizedString()
        {
            { Locale.EL, "Ελέγξτε ότι είστε συνδεδεμένοι στο διαδίκτυο και προσπαθήστε ξανά" },
            { Locale.EN, "Please check you internet connectivity and try again" }
        };

        /// <summary>
        /// SELECT_SERVICE through SEARCH label the booking search fields for service, subscription,
        /// day range and time range.
        /// </summary>
        public static readonly LocalizedString SELECT_SERVICE = new LocalizedString()
        {
            { Locale.EL, "Επιλογή υπηρεσίας" },
            { Locale.EN, "Select service" }
        };

        public static readonly LocalizedString SERVICE = new LocalizedString()
        {
            { Locale.EL, "Υπηρεσία" },
            { Locale.EN, "Service" }
        };

        public static readonly LocalizedString SUBSCRIPTION = new LocalizedString()
        {
            { Locale.EL, "Συνδρομή" },
            { Locale.EN, "Subscription" }
        };

        public static readonly LocalizedString DAYS_RANGE = new LocalizedString()
        {
            { Locale.EL, "Εύρος ημερών" },
            { Locale.EN, "Days range" }
        };

        public static readonly LocalizedString TIME_RANGE = new LocalizedString()
        {
            { Locale.EL, "Εύρος ωρών" },
            { Locale.EN, "Time range" }
        };

        public static readonly LocalizedString SEARCH = new LocalizedString()
        {
            { Locale.EL, "Αναζήτηση" },
            { Locale.EN, "Search" }
        };

        /// <summary>
        /// Both locales carry the same English word, so a change to the EL wording must be made in
        /// the EL entry itself.
        /// </summary>
        public static readonly LocalizedString EVENTS = new LocalizedString()
        {
            { Locale.EL, "Events" },
            { Locale.EN, "Events" }
        };

        public static readonly LocalizedString RESERVE = new LocalizedString()
        {
            { Locale.EL, "Κράτηση" },
            { Locale.EN, "Reserve" }
        };

        public static readonly LocalizedString AVAILABLE = new LocalizedString()
        {
            { Locale.EL, "Διαθέσιμα" },
            { Locale.EN, "Available" }
        };

        public static readonly LocalizedString WAITING_LIST = new LocalizedString()
        {
            { Locale.EL, "Αναμονές" },
            { Locale.EN, "Waiting list" }
        };

        /// <summary>
        /// This and SERIAL_PAIR_BOOKING_RULE state two different booking limits as plain text: a
        /// single session, or up to two consecutive sessions of different services.
        /// </summary>
        public static readonly LocalizedString SESSION_NUM_BOOKING_RULE = new LocalizedString()
        {
            { Locale.EL, "Μπορείτε να κάνετε κράτηση για ένα ραντεβού" },
            { Locale.EN, "You can make a single session reservation" }
        };

        public static readonly LocalizedString SERIAL_PAIR_BOOKING_RULE = new LocalizedString()
        {
            { Locale.EL, "Μπορείτε να κάνετε κράτηση για μέχρι και δύο ραντεβού, για διαφορετική υπηρεσία και με διαδοχικές ώρες" },
            { Locale.EN, "You can make up to two reservations, for a different kind of event and with consecutive hours" }
        };

        public static readonly LocalizedString BOOKING_SUCCESS = new LocalizedString()
        {
            { Locale.EL, "Η κράτηση ολοκληρώθηκε με επιτυχία" },
            { Locale.EN, "Reservation was successful" }
        };

        public static readonly LocalizedString NO_EVENTS = new LocalizedString()
        {
            { Locale.EL, "Δεν υπάρχουν διαθέσιμα events" },
            { Locale.EN, "The are no available events" }
        };

        /// <summary>
        /// The four denial texts from here on all start with the same "unsuccessful" sentence and
        /// differ in the reason that follows. Keep that opening consistent when editing one of
        /// them.
        /// </summary>
        public static readonly LocalizedString BOOKING_DENIED_DUE_TO_SESSIONS_EXCESS = new LocalizedString()
        {
            { Locale.EL, "Η κράτηση δεν ολοκληρώθηκε. Έχετε υπερβεί τον αριθμό των επιτρεπόμενων ραντεβού." },
            { Locale.EN, "Reservation was unsuccessful. Maximum number of allowed reservations exceeded." }
        };

        /// <summary>
        /// This text ends in a question, so it reads as a yes/no prompt about joining the waiting
        /// list. YES and NO in this class are plain answer texts.
        /// </summary>
        public static readonly LocalizedString BOOKING_DENIED_DUE_TO_UNAVAILABLE_SLOTS = new LocalizedString()
        {
            { Locale.EL, "Η κράτηση δεν ολοκληρώθηκε. Οι διαθέσιμες θέσεις καλύφθηκαν. Θέλετε να μπείτε στη λίστα αναμονής;" },
            { Locale.EN, "Reservation was unsuccessful. All available slots were reserved. Do you wish to join the waiting list?" }
        };

        public static readonly LocalizedString NOTMOTWODAYSCONTINUES = new LocalizedString()
        {
            { Locale.EL, "Η κράτηση δεν ολοκληρώθηκε. Δεν μπορείτε να κάνετε κράτηση δύο συνεχόμενες ημέρες" },
            { Locale.EN, "Reservation was unsuccessful. You cannot book two days in a row" }
        };

        public static readonly LocalizedString NOTMOTWORESERVATIONINWEEK = new LocalizedString()
        {
            { Locale.EL, "Η κράτηση δεν ολοκληρώθηκε. Δεν μπορείτε να κάνετε κράτηση πάνω απο δύο ημέρες την εβδομάδα" },
            { Locale.EN, "Reservation was unsuccessful. You cannot book more than two days in a week" }
        };

        public static readonly LocalizedString CONFIRM = new LocalizedString()
        {
            { Locale.EL, "Επιβεβαίωση" },
            { Locale.EN, "Confirmation" }
        };

        /// <summary>
        /// {0} and {1} are composite-format placeholders, and both locales use them in the same
        /// order. For example, formatting the EN text with "Yoga" and "18:00" gives "Request
        /// reservation for Yoga at 18:00?".
        /// </summary>
        public static readonly LocalizedString BOOKING_SINGLE_CONFIRMATION = new LocalizedString()
        {
            { Locale.EL, "Να γίνει αίτημα κράτησης για την {0} στις {1};" },
            { Locale.EN, "Request reservation for {0} at {1}?" }
        };

        /// <summary>
        /// {0} stands before "selected events". For example, formatting the EN text with 3 gives
        /// "Request reservation for the 3 selected events?".
        /// </summary>
        public static readonly LocalizedString BOOKING_MULTIPLE_CONFIRMATION = new LocalizedString()
        {
            { Locale.EL, "Να γίνει αίτημα κράτησης για τα {0} επιλεγμένα events;" },
            { Locale.EN, "Request reservation for the {0} selected events?" }
        };

        public static readonly LocalizedString NO_EVENTS_ARE_SELECTED = new LocalizedString()
        {
            { Locale.EL, "Δεν έχουν επιλεγεί events!" },
            { Locale.EN, "No events are selected!" }
        };

        public static readonly LocalizedString HIDE_BOOKING_MESSAGE = new LocalizedString()
        {
            { Locale.EL, "Να γίνει απόκρυψη της συγκεκριμένης ειδοποίησης;" },
            { Locale.EN, "Should this notification be hidden?" }
        };

        /// <summary>
        /// This is close in meaning to CONTACT_GYM, but it is a separate field with different EN
        /// wording. Changing one does not change the other.
        /// </summary>
        public static readonly LocalizedString PLEASECONTACTSUPPORT = new LocalizedString()
        {
            { Locale.EL, "Παρακαλω επικοινωνήστε με την γραμματεία!" },
            { Locale.EN, "Please contact the secretariat" }
        };

        public static readonly LocalizedString CLEAR = new LocalizedString()
        {
            { Locale.EL, "Καθαρισμος" },
            { Locale.EN, "Clear" }
        };

        /// <summary>
        /// This is the first EL-only entry. Every field from here through MY_PROGRAMS has no
        /// Locale.EN pair.
        /// </summary>
        public static readonly LocalizedString INTEREST = new LocalizedString()
        {
            { Locale.EL, "Εγγραφή - Νέα μέλη" }
        };

        /// <summary>
        /// INTEREST_FORM through BIRTH_DATE are the labels, choices and result messages of an
        /// interest form, all EL only.
        /// </summary>
        public static readonly LocalizedString INTEREST_FORM = new LocalizedString()
        {
            { Locale.EL, "Φόρμα εκδήλωσης ενδιαφέροντος" }
        };

        public static readonly LocalizedString GYM = new LocalizedString()
        {
            { Locale.EL, "Γυμναστήριο"}
        };

        public static readonly LocalizedString NAME = new LocalizedString()
        {
            { Locale.EL, "Όνομα" }
        };

        public static readonly LocalizedString SURNAME = new LocalizedString()
        {
            { Locale.EL, "Επώνυμο" }
        };

        public static readonly LocalizedString FATHERNAME = new LocalizedString()
        {
            { Locale.EL, "Όνομα πατρός" }
        };

        public static readonly LocalizedString PROFESSION = new LocalizedString()
        {
            { Locale.EL, "Επάγγελμα" }
        };

        public static readonly LocalizedString REGION = new LocalizedString()
        {
            { Locale.EL, "Περιοχή" }
        };

        public static readonly LocalizedString ADDRESS = new LocalizedString()
        {
            { Locale.EL, "Διεύθυνση" }
        };

        public static readonly LocalizedString GENDER = new LocalizedString()
        {
            { Locale.EL, "Φύλο" }
        };

        public static readonly LocalizedString MOBILE_PHONE = new LocalizedString()
        {
            { Locale.EL, "Κινητό τηλέφωνο" }
        };

        public static readonly LocalizedString EMAIL = new LocalizedString()
        {
            { Locale.EL, "Email" }
        };

        public static readonly LocalizedString ACCEPT_TERMS = new LocalizedString()
        {
            { Locale.EL, "Αποδέχομαι τους όρους χρήσης" }
        };

        public static readonly LocalizedString SUBMIT = new LocalizedString()
        {
            { Locale.EL, "Υποβολή" }
        };

        public static readonly LocalizedString FILL_ALL_REQUIRED_FIELDS_MESSAGE = new LocalizedString()
        {
            { Locale.EL, "Παρακαλώ, συμπληρώστε όλα τα υποχρεωτικά πεδία." }
        };

        /// <summary>
        /// MALE and FEMALE are the two gender texts here, EL only like the rest of the form labels.
        /// </summary>
        public static readonly LocalizedString MALE = new LocalizedString()
        {
            { Locale.EL, "Άντρας" }
        };

        public static readonly LocalizedString FEMALE = new LocalizedString()
        {
            { Locale.EL, "Γυναίκα" }
        };

        public static readonly LocalizedString TRY_AGAIN_MESSAGE = new LocalizedString()
        {
            { Locale.EL, "Κάτι πήγε στραβά. Προσπαθήστε ξανά." }
        };

        /// <summary>
        /// SUCCESS_SUMBITION_MESSAGE and TRY_AGAIN_MESSAGE above are the form's success and failure
        /// texts.
        /// </summary>
        public static readonly LocalizedString SUCCESS_SUMBITION_MESSAGE = new LocalizedString()
        {
            { Locale.EL, "Η φόρμα καταχωρήθηκε επιτυχώς!" }
        };

        public static readonly LocalizedString BIRTH_DATE = new LocalizedString()
        {
            { Locale.EL, "Ημερομηνία γέννησης"}
        };

        /// <summary>
        /// CURRENT_SUBSCRIPTIONS, INVOICES and CONTRACTS are EL-only section titles. The related
        /// NO_CONTRACTS empty-state text above has both locales.
        /// </summary>
        public static readonly LocalizedString CURRENT_SUBSCRIPTIONS = new LocalizedString()
        {
            { Locale.EL, "Τρέχουσες συνδρομές"}
        };

        public static readonly LocalizedString INVOICES = new LocalizedString()
        {
            { Locale.EL, "Παραστατικά"}
        };

        public static readonly LocalizedString CONTRACTS = new LocalizedString()
        {
            { Locale.EL, "Συμφωνητικά"}
        };

        /// <summary>
        /// This ends in a colon and a space so a start date can be appended directly.
        /// </summary>
        public static readonly LocalizedString SESSIONS_SUBSCRIPTION_START = new LocalizedString()
        {
            { Locale.EL, "Ημερομηνία έναρξης: "}
        };

        /// <summary>
        /// DOWNLOAD_MESSAGE through NO_APPLICATION_AVAILABLE cover a PDF download: the question,
        /// success, failure, and no app to open the file.
        /// </summary>
        public static readonly LocalizedString DOWNLOAD_MESSAGE = new LocalizedString()
        {
            { Locale.EL, "Θέλετε να κατεβάσετε το PDF;"}
        };

        public static readonly LocalizedString DOWNLOAD_SUCCESS = new LocalizedString()
        {
            { Locale.EL, "Το αρχείο αποθηκεύτηκε επιτυχώς!"}
        };

        public static readonly LocalizedString DOWNLOAD_ERROR = new LocalizedString()
        {
            { Locale.EL, "Το αρχείο δεν αποθηκεύτηκε."}
        };

        public static readonly LocalizedString NO_APPLICATION_AVAILABLE = new LocalizedString()
        {
            { Locale.EL, "Δεν υπάρχει διαθέσιμη εφαρμογή για να ανοίξει το PDF." }
        };

        public static readonly LocalizedString MY_PROGRAMS = new LocalizedString()
        {
            { Locale.EL, "Τα προγράμματά μου" }
        };

        /// <summary>
        /// The weekday abbreviations start at Sunday, which matches .NET DayOfWeek, where Sunday is
        /// 0. They are separate fields, though, so any mapping from DayOfWeek is left to the
        /// caller.
        /// </summary>
        public static readonly LocalizedString SHORT_SUNDAY = new LocalizedString()
        {
            { Locale.EL, "ΚΥΡ" },
            { Locale.EN, "SUN" }
        };

        public static readonly LocalizedString SHORT_MONDAY = new LocalizedString()
        {
            { Locale.EL, "ΔΕΥ" },
            { Locale.EN, "MON" }
        };

        public static readonly LocalizedString SHORT_TUESDAY = new LocalizedString()
        {
            { Locale.EL, "ΤΡΙ" },
            { Locale.EN, "TUE" }
        };

        public static readonly LocalizedString SHORT_WEDNESDAY = new LocalizedString()
        {
            { Locale.EL, "ΤΕΤ" },
            { Locale.EN, "WED" }
        };

        public static readonly LocalizedString SHORT_THURSDAY = new LocalizedString()
        {
            { Locale.EL, "ΠΕΜ" },
            { Locale.EN, "THU" }
        };

        public static readonly LocalizedString SHORT_FRIDAY = new LocalizedString()
        {
            { Locale.EL, "ΠΑΡ" },
            { Locale.EN, "FRI" }
        };

        public static readonly LocalizedString SHORT_SATURDAY = new LocalizedString()
        {
            { Locale.EL, "ΣΑΒ" },
            { Locale.EN, "SAT" }
        };

        /// <summary>
        /// The month abbreviations run January to December. Every EN abbreviation has three
        /// letters.
        /// </summary>
        public static readonly LocalizedString SHORT_JANUARY = new LocalizedString()
        {
            { Locale.EL, "ΙΑΝ" },
            { Locale.EN, "JAN" }
        };

        public static readonly LocalizedString SHORT_FEBRUARY = new LocalizedString()
        {
            { Locale.EL, "ΦΕΒ" },
            { Locale.EN, "FEB" }
        };

        public static readonly LocalizedString SHORT_MARCH = new LocalizedString()
        {
            { Locale.EL, "ΜΑΡ" },
            { Locale.EN, "MAR" }
        };

        public static readonly LocalizedString SHORT_APRIL = new LocalizedString()
        {
            { Locale.EL, "ΑΠΡ" },
            { Locale.EN, "APR" }
        };

        public static readonly LocalizedString SHORT_MAY = new LocalizedString()
        {
            { Locale.EL, "ΜΑΙ" },
            { Locale.EN, "MAY" }
        };

        /// <summary>
        /// The EL texts for June and July have four letters, one more than the other months.
        /// Fixed-width layouts should allow for them.
        /// </summary>
        public static readonly LocalizedString SHORT_JUNE = new LocalizedString()
        {
            { Locale.EL, "ΙΟΥΝ" },
            { Locale.EN, "JUN" }
        };

        public static readonly LocalizedString SHORT_JULY = new LocalizedString()
        {
            { Locale.EL, "ΙΟΥΛ" },
            { Locale.EN, "JUL" }
        };

        public static readonly LocalizedString SHORT_AUGUST = new LocalizedString()
        {
            { Locale.EL, "ΑΥΓ" },
            { Locale.EN, "AUG" }
        };

        public static readonly LocalizedString SHORT_SEPTEMBER = new LocalizedString()
        {
            { Locale.EL, "ΣΕΠ" },
            { Locale.EN, "SEP" }
        };

        public static readonly LocalizedString SHORT_OCTOBER = new LocalizedString()
        {
            { Locale.EL, "ΟΚΤ" },
            { Locale.EN, "OCT" }
        };

        public static readonly LocalizedString SHORT_NOVEMBER = new LocalizedString()
        {
            { Locale.EL, "ΝΟΕ" },
            { Locale.EN, "NOV" }
        };

        public static readonly LocalizedString SHORT_DECEMBER = new LocalizedString()
        {
            { Locale.EL, "ΔΕΚ" },
            { Locale.EN, "DEC" }
        };

        /// <summary>
        /// The full month names follow the same January-to-December order as the abbreviations
        /// above.
        /// </summary>
        public static readonly LocalizedString JANUARY = new LocalizedString()
        {
            { Locale.EL, "Ιανουάριος" },
            { Locale.EN, "January" }
        };

        public static readonly LocalizedString FEBRUARY = new LocalizedString()
        {
            { Locale.EL, "Φεβρουάριος" },
            { Locale.EN, "February" }
        };

        public static readonly LocalizedString MARCH = new LocalizedString()
        {
            { Locale.EL, "Μάρτιος" },
            { Locale.EN, "March" }
        };

        public static readonly LocalizedString APRIL = new LocalizedString()
        {
            { Locale.EL, "Απρίλιος" },
            { Locale.EN, "April" }
        };

        public static readonly LocalizedString MAY = new LocalizedString()
        {
            { Locale.EL, "Μάϊος" },
            { Locale.EN, "May" }
        };

        public static readonly LocalizedString JUNE = new LocalizedString()
        {
            { Locale.EL, "Ιούνιος" },
            { Locale.EN, "June" }
        };

        public static readonly LocalizedString JULY = new LocalizedString()
        {
            { Locale.EL, "Ιούλιος" },
            { Locale.EN, "July" }
        };

        public static readonly LocalizedString AUGUST = new LocalizedString()
        {
            { Locale.EL, "Αύγουστος" },
            { Locale.EN, "August" }
        };

        public static readonly LocalizedString SEPTEMBER = new LocalizedString()
        {
            { Locale.EL, "Σεπτέμβριος" },
            { Locale.EN, "September" }
        };

        public static readonly LocalizedString OCTOBER = new LocalizedString()
        {
            { Locale.EL, "Οκτώβριος" },
            { Locale.EN, "October" }
        };

        public static readonly LocalizedString NOVEMBER = new LocalizedString()
        {
            { Locale.EL, "Νοέμβριος" },
            { Locale.EN, "November" }
        };

        /// <summary>
        /// No initializer in the class refers to another field, so new entries can go anywhere
        /// without changing the order of static initialization.
        /// </summary>
        public static readonly LocalizedString DECEMBER = new LocalizedString()
        {
            { Locale.EL, "Δεκέμβριος" },
            { Locale.EN, "December" }
        };
    }
}
