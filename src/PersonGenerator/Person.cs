using System;

namespace TestingTools.PersonGenerator
{
    public class Person
    {

        #region Identity
        #region ID
        /// <summary>
        /// The identifier of a person. 
        /// </summary>
        public int ID { get; set; }
        #endregion
        # region Gender
        /// <summary>
        /// Male of female
        /// </summary>
        public ToolBox.Gender Gender { get; set; }
        #endregion
        #region Age

        #region FullBirthDay
        /// <summary>
        /// Backing field for FullBirthDay. It is written only by the FullBirthDay setter, which
        /// also refreshes the derived members.
        /// </summary>
        private DateTime _fullBirthDay;

        /// <summary>
        /// Full birthday (Birthday and Time).
        /// </summary>
        public DateTime FullBirthDay
        {
            get { return _fullBirthDay; }
            set
            {
                _fullBirthDay = value;
                // The setter derives BirthDay, TimeOfBirth and WeekdayAtBirth from the new value.
                // Those three have public setters of their own, so setting them directly can leave
                // them out of step with FullBirthDay.
                this.BirthDay = FullBirthDay.Date.ToShortDateString();
                this.TimeOfBirth = FullBirthDay.TimeOfDay;
                this.WeekdayAtBirth = FullBirthDay.DayOfWeek;
                

            }
        }
        #endregion

        #region BirthDay
        /// <summary>
        /// Birthday without Time
        /// </summary>
        public string BirthDay { get; set; }
        #endregion
        #region TimeOfBirth
        /// <summary>
        /// Time at birth
        /// </summary>
        public TimeSpan TimeOfBirth { get; set; }
        #endregion
        #region WeekdayAtBirth
        /// <summary>
        /// Day of Week when the person was born. 
        /// </summary>
        public System.DayOfWeek WeekdayAtBirth { get; set; }
        #endregion
        #region Age
        /// <summary>
        /// The age of the person
        /// </summary>
        public int Age { get; set; }
        #endregion
        #endregion

        #region Name
        #region FirstName
        public string FirstName { get; set; }
        #endregion

        #region FamilyName
        public string FamilyName { get; set; }
        #endregion

        #region FullName
        public string FullName { get; set; }
        #endregion
        #endregion

        #region EmailAddress
        /// <summary>
        /// E-mail address made of the names, e.g. first.family@example.com
        /// </summary>
        public string EmailAddress { get; set; }
        #endregion
        #endregion
        #region Nationality
        /// <summary>
        /// The  ISO 3166-1 alpha-2 code of the country this person belongs to.
        /// </summary>
        public ToolBox.Nationality Nationality { get; set; }
        #endregion

        #region Geography
        #region City
        public string City { get; set; }
        #endregion
        #endregion

        #region Occupation
        public string Occupation { get; set; }
        #endregion

        #region ExtraInfo
        /// <summary>
        /// Color is more or less a favorite color, but the value is random from the regex: /#[\da-f]{6}/i
        /// </summary>
        public System.Windows.Media.Color FavoriteColor { get; set; }
        /// <summary>
        /// Pet is selected with some randomness from a list of pets of the main animal groups, i.e.: mammals, birds, reptile etc.
        /// </summary>
        public string Pet { get; set; }
        #endregion


        public string PersonShortInfo
        {
            // The placeholders are used out of order, so the Gender argument (index 4) comes
            // first, e.g. "Female: Name, 30, XX (City)". FullName is not built from FirstName and
            // FamilyName, so it shows whatever was assigned to it.
            get { return string.Format("{4}: {0}, {1}, {2} ({3})", this.FullName, this.Age, this.Nationality, this.City, this.Gender); }
        }
        public override string ToString()
        {
            // Index 0 is the line break, reused between every field. FullBirthDay is shown in
            // brackets after Age, formatted with the current culture.
            return String.Format(@"Gender: {1}{0}Name: {2} {3}{0}Age: {4} ({5}){0}Nationality: {6}{0}City: {7}{0}Occupation: {8}", System.Environment.NewLine, Gender, FirstName, FamilyName, Age, FullBirthDay, Nationality, City, Occupation);
        }

    }


}
