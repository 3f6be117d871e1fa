using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Media;

using TestingTools.ToolBox;

using CSharpCity.Tools.RandomNumberGenerators;

namespace TestingTools.PersonGenerator
{
    /// <summary>
    /// Generates random persons from a few names, cities, occupations and pets per country.
    /// </summary>
    public class PersonGeneratorFactory
    {
        #region private fields

        private UniformRandomGenerator uniformRng = App.globalUniformRng;
        private WeightedRandom weightedRandom = App.globalWeightedRandom;
        private int identifier;

        private Dictionary<Nationality, string[]> femaleFirstNames = new Dictionary<Nationality, string[]>()
        {
            { Nationality.SE, new[] { "Anna", "Maria", "Karin", "Emma" } },
            { Nationality.NO, new[] { "Ingrid", "Kari", "Nora", "Sofie" } },
            { Nationality.GB, new[] { "Olivia", "Amelia", "Charlotte", "Emily" } },
            { Nationality.US, new[] { "Jennifer", "Jessica", "Ashley", "Madison" } },
        };

        private Dictionary<Nationality, string[]> maleFirstNames = new Dictionary<Nationality, string[]>()
        {
            { Nationality.SE, new[] { "Erik", "Lars", "Johan", "Anders" } },
            { Nationality.NO, new[] { "Ole", "Knut", "Henrik", "Magnus" } },
            { Nationality.GB, new[] { "Oliver", "Harry", "George", "Jack" } },
            { Nationality.US, new[] { "Michael", "James", "Robert", "Tyler" } },
        };

        private Dictionary<Nationality, string[]> familyNames = new Dictionary<Nationality, string[]>()
        {
            { Nationality.SE, new[] { "Andersson", "Johansson", "Karlsson", "Nilsson" } },
            { Nationality.NO, new[] { "Hansen", "Johansen", "Olsen", "Larsen" } },
            { Nationality.GB, new[] { "Smith", "Jones", "Taylor", "Brown" } },
            { Nationality.US, new[] { "Johnson", "Williams", "Miller", "Davis" } },
        };

        private Dictionary<Nationality, string[]> cities = new Dictionary<Nationality, string[]>()
        {
            { Nationality.SE, new[] { "Stockholm", "Gothenburg", "Malmo", "Uppsala" } },
            { Nationality.NO, new[] { "Oslo", "Bergen", "Trondheim", "Stavanger" } },
            { Nationality.GB, new[] { "London", "Manchester", "Birmingham", "Leeds" } },
            { Nationality.US, new[] { "New York", "Chicago", "Houston", "Seattle" } },
        };

        private string[] occupations = { "Software tester", "Developer", "Teacher", "Nurse", "Carpenter", "Chef", "Accountant", "Student" };

        /// <summary>
        /// Mammals, birds, reptiles and fish; the common pets weigh more.
        /// </summary>
        private string[] pets = { "Dog", "Cat", "Rabbit", "Hamster", "Budgerigar", "Parrot", "Tortoise", "Snake", "Goldfish", "Guppy" };
        private int[] petWeights = { 30, 30, 8, 6, 6, 3, 4, 2, 8, 3 };

        #endregion private fields

        #region public methods

        /// <summary>
        /// Generates a random <see cref="Person"/>.
        /// </summary>
        /// <param name="gender">Gender, or Any to pick one at random</param>
        /// <param name="ageRange">Ages to pick from, both ends included, in either order; ends outside
        /// the default MinAge..MaxAge (0..100) are taken as those bounds</param>
        /// <param name="nationality">Nationality, or Any to pick one at random</param>
        /// <param name="distributionType">How the age is drawn from <paramref name="ageRange"/></param>
        public Person GetRandomPerson(Gender gender, Range<int> ageRange, Nationality nationality, RandomDistributionType distributionType)
        {
            Person person = new Person();
            person.ID = identifier++;
            person.Gender = (gender != Gender.Any) ? gender : PickOtherThanAny<Gender>();
            person.Nationality = (nationality != Nationality.Any) ? nationality : PickOtherThanAny<Nationality>();

            int age = GetRandomAge(ageRange, distributionType);
            person.FullBirthDay = GetRandomBirthDay(age);
            person.Age = age;

            person.FirstName = Pick((person.Gender == Gender.Female ? femaleFirstNames : maleFirstNames)[person.Nationality]);
            person.FamilyName = Pick(familyNames[person.Nationality]);
            person.FullName = string.Format("{0} {1}", person.FirstName, person.FamilyName);
            person.EmailAddress = string.Format("{0}.{1}@example.com", person.FirstName, person.FamilyName).ToLowerInvariant();
            person.City = Pick(cities[person.Nationality]);
            person.Occupation = Pick(occupations);
            person.FavoriteColor = Color.FromRgb((byte)uniformRng.Next(0, 256), (byte)uniformRng.Next(0, 256), (byte)uniformRng.Next(0, 256));
            person.Pet = pets[weightedRandom.GetRandomIndex(petWeights)];

            return person;
        }

        #endregion public methods

        #region private methods

        /// <summary>
        /// Picks a value of <typeparamref name="TEnum"/> other than its first one, Any.
        /// </summary>
        private TEnum PickOtherThanAny<TEnum>()
        {
            TEnum[] values = Enum.GetValues(typeof(TEnum)).Cast<TEnum>().ToArray();
            return values[uniformRng.Next(1, values.Length)];
        }

        private string Pick(string[] values)
        {
            return values[uniformRng.Next(0, values.Length)];
        }

        /// <summary>
        /// Uniform: every age of the range equally likely. Weighted: an age weighs one more for
        /// each year it lies from the nearer end, so the middle of the range is the likeliest.
        /// Both ends, once ordered, are kept within the default MinAge..MaxAge, so -5..-5 gives 0
        /// and 150..200 gives 100.
        /// </summary>
        private int GetRandomAge(Range<int> ageRange, RandomDistributionType distributionType)
        {
            var defaults = App.globalDefaultValuesProvider.PersonGenerator;
            int minAge = Math.Max(defaults.MinAge, Math.Min(defaults.MaxAge, Math.Min(ageRange.Minimum, ageRange.Maximum)));
            int maxAge = Math.Max(defaults.MinAge, Math.Min(defaults.MaxAge, Math.Max(ageRange.Minimum, ageRange.Maximum)));

            if (distributionType == RandomDistributionType.Weighted)
            {
                int[] weights = Enumerable.Range(minAge, maxAge - minAge + 1).Select(a => 1 + Math.Min(a - minAge, maxAge - a)).ToArray();
                return minAge + weightedRandom.GetRandomIndex(weights);
            }
            return uniformRng.Next(minAge, maxAge + 1);
        }

        /// <summary>
        /// A random moment from the day after the birthday age + 1 years ago to the end of the
        /// birthday age years ago, never later than now, so that the person is exactly
        /// <paramref name="age"/> today.
        /// </summary>
        private DateTime GetRandomBirthDay(int age)
        {
            DateTime now = DateTime.Now;
            DateTime earliest = now.Date.AddYears(-(age + 1)).AddDays(1);
            DateTime end = now.Date.AddYears(-age).AddDays(1);
            if (end > now)
            {
                end = now;
            }
            return earliest.AddSeconds(uniformRng.Next(0, (int)(end - earliest).TotalSeconds));
        }

        #endregion private methods
    }
}
