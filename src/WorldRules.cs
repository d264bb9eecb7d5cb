/*
 * Holds the whole game's shared state in static fields: player slots, settings, score tables,
 * avatar rigs and the physics question bank. The question bank begins as flat string tables with a
 * fixed number of columns per row. FillQuestionDatabase turns those rows into Question objects in
 * allQuestions, and for calculation rows it generates random numbers. CopyQuestionDatabase then
 * makes a shuffled working copy in currentQuestions and removes the topics that are switched off
 * or blocked in trial mode. GetGrade turns a correct/possible count into a grade index. The
 * structs here are plain serializable snapshots of settings and high scores.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Storage;
using System.Xml.Serialization;

namespace BrareTro
{
    /// <summary>
    /// A static-only holder: every member is static, so all screens read and write one shared copy.
    /// The field initializers below run once, in the order they appear, the first time any member
    /// is touched.
    /// </summary>
    public class WorldRules
    {
        public static int ScoreLimit = 10;

        public static AsteroidDensity AsteroidDensity = AsteroidDensity.Low;
        public static WallStyle WallStyle = WallStyle.Three;
        public static bool MotionBlur = true;
        public static bool NeonEffect = true;

        public static FontStyle currentTileStyle;
        public static StorageDeviceManager deviceManager;
        /// <summary>
        /// Eighteen board tints. The readonly modifier only stops the field from being pointed at
        /// another array. Single elements can still be overwritten, so a write to one entry is seen
        /// everywhere this array is read.
        /// </summary>
        public static readonly Color[] BoardColors = { Color.Wheat, Color.AntiqueWhite, Color.Fuchsia, Color.Lime, Color.LightSeaGreen, Color.LightGray, Color.Gold, Color.Aquamarine, Color.Orange, Color.LightPink, Color.Lavender, Color.OrangeRed, Color.Plum, Color.Tan, Color.YellowGreen, Color.Azure, Color.Aqua, Color.Salmon };
        /// <summary>
        /// Master bank of every generated question. Only FillQuestionDatabase adds to it, and
        /// nothing in this class clears it. CopyQuestionDatabase reads it but leaves its contents
        /// and order unchanged, so it keeps the order in which questions were built: equations,
        /// multiple choice, true/false, terms, units, then calculations.
        /// </summary>
        public static List<Question> allQuestions = new List<Question>();
        /// <summary>
        /// Working list for the current game. CopyQuestionDatabase replaces this field with a new
        /// list object each time and first empties the old one. Any reference to the old list kept
        /// elsewhere therefore sees an empty list, not the new selection, so always read the field
        /// again after a copy.
        /// </summary>
        public static List<Question> currentQuestions = new List<Question>();
        public static StorageDevice storageDevice;
        public static bool debug = false;
        public static bool storageDeviceRequested = false;
        public static Texture2D blankTexture;
        public static Texture2D boardTexture;
        public static StorageContainer storageContainer;
        /// <summary>
        /// Holds the async handle returned by the storage device selector that IsStorageDeviceOK
        /// last started. The field is overwritten on every call, so it only ever describes the
        /// newest request.
        /// </summary>
        public static IAsyncResult result;

        //Game Stats
        public static int currentActivePlayer = 0;
        public static int currentTileSet = 0;
        /// <summary>
        /// Starts at -1, which is below every valid index of tilesetNames and tilesetLetterMatch.
        /// Any code that uses it as an index must first replace it with a real choice.
        /// </summary>
        public static int selectTileSet = -1;
        /// <summary>
        /// Four matches the length of every per-player array below and the four entries of
        /// colorOfPlayer. Raising it without growing those arrays would make index 4 throw
        /// IndexOutOfRangeException.
        /// </summary>
        public static int totalPlayers = 4;
        public const int MAX_PLAYERS = 4;
        public static int totalAlivePlayers = 0;

        /// <summary>
        /// These cues are fetched through AudioManager while the type initializes. If GetCue throws
        /// here, the runtime wraps the error in a TypeInitializationException, and every later
        /// access to any WorldRules member fails the same way for the rest of the run.
        /// </summary>
        public static Microsoft.Xna.Framework.Audio.Cue optionsMenuBGMusic = AudioManager.GetCue("MUM_Options_Music");
        public static Microsoft.Xna.Framework.Audio.Cue mainMenuBGMusic = AudioManager.GetCue("MUM_Music_Menu01");
        /// <summary>
        /// questionMusic and processAnswersMusic ask for the same cue name through two separate
        /// GetCue calls and are held in two separate fields.
        /// </summary>
        public static Microsoft.Xna.Framework.Audio.Cue questionMusic = AudioManager.GetCue("GroupDrumLoops");
        public static Microsoft.Xna.Framework.Audio.Cue processAnswersMusic = AudioManager.GetCue("GroupDrumLoops");
        public static Microsoft.Xna.Framework.Audio.Cue gameOverMusic = AudioManager.GetCue("EndTheme01");
        public static bool gameWon = false;
        public static bool gameStarted = false;
        public static bool allowNewPlayers = false;
        
        /// <summary>
        /// Eleven entries, and the last two are empty strings. Any display that picks an entry by
        /// position can end up with blank text.
        /// </summary>
        public static string[] randomPhrases = { "Keep at it!", "Even Einstein forgot stuff!", "Newton had some crazy ideas too!", "Make everything as simple as possible!", "Success only comes after hard work!", "You are getting better...aren't you?", "Stupid is as stupid does!", "Careful! A genius and his braincells are easily parted..", "There are many ways to answer but only one is correct!", "", "" };

        /// <summary>
        /// Tile captions kept in one flat array. Blocks of names are separated by runs of empty
        /// strings, so each name's position depends on every entry before it. Adding or removing a
        /// single entry, even an empty one, moves every later caption to a new index. Each tile set
        /// of the options' table owns a block of 36 captions, one per tile character, so set s's
        /// caption for character c sits at s * 36 + c.
        /// </summary>
        public static string[] tileObjectNames = { "A", "B", "C", "D", "E", "F", "G", "H", "I", "J", "K", "L", "M", "N", "O", "P", "Q", "R", "S", "T", "U", "V", "W", "X", "Y", "Z", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "Apple", "Bagels", "Carrots", "Dates", "Eggs", "Fish", "Garlic", "Honey", "Ice Cream", "Jelly Beans", "Kiwi", "Lemon", "Mushrooms", "Noodles", "Orange", "Pepper", "Quiche", "Rice", "Strawberry", "Tomatoes", "Ugli Fruit", "Vol au Vents", "Walnut", "Xigua", "Yams", "Zuchini", "", "", "", "", "", "", "", "", "", "", "Australia", "Bahamas", "Canada", "Denmark", "England", "France", "Germany", "Hungary", "Ireland", "Japan", "Kenya", "Lithuania", "Mexico", "Northern Ireland", "Oman", "Paraguay", "Qatar", "Russia", "Scotland", "Turkey", "U.S.A.", "Venezuela", "Wales", "X-Land", "Yemen", "Zambia", "", "", "", "", "", "", "", "", "", "", "Aardvaark", "Bear", "Cat", "Dog", "Elephant", "Fish", "Giraffe", "Horse", "Iguana", "Jellyfish", "Kangaroo", "Llama", "Mamoth", "Newt", "Ostrich", "Penguin", "Quagga", "Rhino", "Snake", "Tiger", "Urchin", "Velociraptor", "Whale", "Xylophonix", "Yak", "Zebra", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "Muuuuuttttooon Chooooops", "Old Burnside", "Young Burnside", "I'm Tall.... Really!", "More Tea Vicar!", "Offical Mutton Chops", "Don't comb it over....Please!", "Arthur always had 3 Shredded Wheat in the morning.....He ate 2 of them!", "Please Stop!", "Only a parachute creates more air resistance!", "Just let your soooooul gloooow!", "Today on the open university we'll be talking about differential calculus!", "You've got something on your face mate!", "My smile was just never big enough!", "Hurry up and invent Rock!", "Did somebody say Differential Calculus?", "I shall tell you about ze' twin paradox once I have found my hamster....", "Bring back 80's rock metal hair!", "I only eat ze' hairy food!", "You know....It's Ruud to stare!", "I can't see the ball anymore!", "I would love it if we beat them.....", "My neck is sooooo sore!", "I can laugh about it now!", "Streaking up the wing....It's frau Blucher!", "I've been searching for that mop...there's a spillage in aisle 14!", "", "", "", "", "", "", "", "", "", "", "You're only after me lucky charms!", "Dan the 4th", "Sir..Yes..Sir!", "George", "Alan", "Bobby", "Diego", "Tony", "Anthony", "Henrietta", "Viv", "Goths Forever", "Bride Of Frankie", "Ratchett", "Latifa", "Lucy", "Boo", "Queen of the slopes", "Mrs Dan the 4th", "Liz to my friends", "Charlie", "Just call me Sam.....you insult my family with your awful attempt to say my name!", "Roberto", "Hey ladies...my name is Luca and my yacht has a second floor!", "I am Mazinga.....greetings from my people to yours.", "My name is KOKO...I'm a bit loco", "", "", "", "", "", "", "", "", "", "", "Archery", "Boxing", "Cricket", "Darts", "Equestrian", "Football (Just accept it... it's called football!)", "Golf", "Hockey", "Ice Hockey", "Jetskiing", "Kendo", "Lacrosse", "Motocross", "Netball", "Orienteering", "Pool", "Quoits", "Rugby", "Swimming", "Tennis", "Unicycling", "Volleyball", "Weightlifting", "X-Games", "YoYo Spinning", "Zorbing", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "" };

        /// <summary>
        /// Multiple-choice rows of seven strings each: question text, correct answer, three wrong
        /// answers, topic, image name. FillQuestionDatabase reads row i starting at index i*7, so
        /// one missing or extra string shifts every later row into the wrong columns. The topic
        /// string must exactly match one of the names tested in CopyQuestionDatabase, including
        /// case. A topic that matches none of them is never filtered out.
        /// </summary>
        public static string[] mcQuestion = {
	"What property of the wave is the quantity 'h' in the diagram?","Amplitude","Frequency","Wavelength","Speed","WavesSoundLight","Topic",
	"What property of the wave is the quantity 'd' in the diagram?","Wavelength","Frequency","Amplitude","Speed","WavesSoundLight","Topic",
	"Which of the following wave effects causes an echo to be heard?","Reflection","Refraction","Diffraction","Interference","WavesSoundLight","Topic",
	"Which of the following is a mechanical wave?","Ultrasound","Light","Gamma Rays","Infra Red","WavesSoundLight","Topic",
	"Which of the following is not part of the electromagnetic spectrum of waves?","Ultrasound Waves","Visible Light","Microwaves","Radio Waves","WavesSoundLight","Topic",
	"Sound is an example of...","A Longitudinal Mechanical Wave","A Longitudinal Electromagnetic Wave","A Transverse Mechanical Wave","A Transverse Electromagnetic Wave","WavesSoundLight","Loudspeaker",
	"Light is an example of...","A Transverse Electromagnetic Wave","A Longitudinal Electromagnetic Wave","A Transverse Mechanical Wave","A Longitudinal Mechanical Wave","WavesSoundLight","FibreOptic",
	"A single colour of light must be used with high speed data transfer because white light would be...","Dispersed","Reflected","Leaked","Blocked","WavesSoundLight","FibreOptic",
	"The Fibre Optic cable relies on which principle?","Total Internal Reflection","The Principle of Moments","Superposition","Dispersion","WavesSoundLight","FibreOptic",

	"What shape is the orbital path of a planet?","Elliptical","Circular","Spherical","Square","Space","Jupiter",
	"What would happen to the weight of an object if it was moved away from the earth?","It would decrease","It would increase","It would vanish","It would stay the same","Space","Topic",
	"Which planet is the largest in the Solar System?","Jupiter","The Sun","Neptune","Uranus","Space","Topic",
	"Tides are caused by ...","The Moon","The Sun","Waves","Storms","Space","Topic",
	"The moon pulls on the Earth, causing the ocean to bulge and cause...","Tides","Waves","Tsunami","Storms","Space","Earth",
	"When the northern hemisphere is tilted away from the sun, the southern hemisphere will have days that are ...","Longer","Shorter","Darker","Colder","Space","Earth",
	"When the northern hemisphere is tilted towards the sun, the southern hemisphere will have days that are ...","Shorter","Longer","Brighter","Warmer","Space","Earth",
	"When the northern hemisphere is tilted away from the sun, the southern hemisphere will be experiencing what season?","Summer","Winter","Spring","Autumn","Space","Earth",
	"When the northern hemisphere is tilted towards the sun, the southern hemisphere will be experiencing what season?","Winter","Summer","Spring","Autumn","Space","Earth",
	"Which planet is smaller than earth?","Mercury","Neptune","Jupiter","Saturn","Space","Earth",
	"Saturn is an example of what?","A Gas Giant","An Inner Planet","An Asteroid","A White Dwarf","Space","Saturn",
	"Saturn is an example of what?","A Gas Giant","An Inner Planet","An Asteroid","A Comet","Space","Saturn",

	"What object could not be picked up by the electromagnet?","An Aluminium Can","A Steel Ball-Bearing","An Iron Nail","A Bar Magnet","Magnetism","Electromagnet",
	"What material is suitable for the core of the electromagnet?","Iron","Steel","Copper","Aluminium","Magnetism","Electromagnet",
	"What can be found at X of the Electromagnet?","A North pole","A South Pole","A Positive Charge","A Negative Charge","Magnetism","Electromagnet",
	"What can be found at Y of the Electromagnet?","A South pole","A North Pole","A Positive Charge","A Negative Charge","Magnetism","Electromagnet",
	"What can be found at Y of the bar magnet?","A North pole","A South Pole","A Positive Charge","A Negative Charge","Magnetism","BarMagnet",
	"What can be found at X of the bar magnet?","A South pole","A North Pole","A Positive Charge","A Negative Charge","Magnetism","BarMagnet",

"Vacuum flasks have double glass walls with a vacuum between them.  What types of heat transfer are stopped by the vacuum?","Conduction and Convection","Conduction and Radiation","Radiation and Convection","Conduction and Evaporation","Heat","VacuumFlasks",
"Vacuum flasks have double glass walls with a vacuum between them.  What type of heat transfer is not stopped by the vacuum?","Heat Radiation","Conduction","Convection","Evaporation","Heat","VacuumFlasks",
"Double Glazing uses two panes of glass but what makes it a good insulator?","The air between them is an insulator","They reflect heat radiation","Glass is a perfect insulator","They block the cold","Heat","DoubleGlazing",
"Loft Insulation, fur, feathers and clothes all work by doing what?","Trapping Air","Reflecting Heat","Conducting Heat","Stopping Cold","Heat","LoftInsulation",
"If the house owner is trying to reduce heat loss through escaping warm air they should consider..","Draught Excluders","Double Glazing","Carpet Underlay","Loft Insulation","Heat","HeatLossHouse",
"If the house owner is trying to reduce heat loss through the Roof they should consider...","Loft Insulation","Double Glazing","Draught Excluders","Cavity Insulation","Heat","HeatLossHouse",
"If the house owner is trying to reduce heat loss through the Windows they should consider...","Double Glazing","Carpet Underlay","Draught Excluders","Loft Insulation","Heat","HeatLossHouse",
"If the house owner is trying to reduce heat loss through the Floors they should consider...","Carpet Underlay","Double Glazing","Draught Excluders","Loft Insulation","Heat","Topic",
"If the house owner is trying to reduce heat loss through the Walls they should consider...","Cavity Insulation","Double Glazing","Draught Excluders","Loft Insulation","Heat","HeatLossHouse",
"Which energy category does not apply to solar energy?","Elastic Potential","Heat","Light","Electrical","Energy","SolarCell",
"Which category applies to solar cells?","Renewable","Fossil Fuels","Non-Renewable","Biomass","Energy","SolarCell",
"The picture shows two types of solar panels.  One set convert light to electricity.  What type of energy does the other set absorb?","Heat","Electrical","Chemical","Kinetic","Energy","SolarCell",
"The picture shows two types of solar panels.  One set are solar heat panels.  What type of energy does the other set produce?","Electrical","Heat","Chemical","Kinetic","Energy","SolarCell",
"The picture shows two types of solar panels.  One set heat water.  What type of energy do the other panels absorb?","Light","Sound","Electrical","Kinetic","Energy","SolarCell",

"If the drill takes in 100J of electricity and produces 15J of heat and 10J of sound then what is its efficiency?","75%","10%","25%","85%","Energy","Drill",
"If the drill takes in 100J of electricity and produces 10J of heat and 10J of sound then what is its efficiency?","80%","10%","20%","90%","Energy","Drill",
"Which of the following energy types does the drill produce as waste energy?","Heat","Kinetic","Chemical","Elastic Potential","Energy","Drill",
"Which of the following energy types does the drill produce as its useful output?","Kinetic","Chemical","Gravitational Potential","Elastic Potential","Energy","Drill",
"What type of output energy does the drill not produce?","Nuclear","Heat","Sound","Kinetic","Energy","Drill",
"What type of input energy does the drill require?","Electrical","Kinetic","Heat","Sound","Energy","Drill",
"The graph shows speed vs. time for part of a car journey.  What was the acceleration during phase B of the jourey?","0 m/s²","0 m/s","30 m/s²","15 m/s²","Motion","SpeedTimeGraph",
"The graph shows speed vs. time for part of a car journey.  What was the acceleration during phase A of the jourey?","3 m/s²","3 m/s","30 m/s²","15 m/s²","Motion","SpeedTimeGraph",
"The graph shows speed vs. time for part of a car journey.  How far did the car move during phase B of the jourey?","300 m","600 m","30 m","15 m","Motion","SpeedTimeGraph",
"The graph shows speed vs. time for part of a car journey.  How far did the car move during phase A of the jourey?","150 m","300 m","30 m","15 m","Motion","SpeedTimeGraph",
"The graph shows distance vs. time for part of a car journey.  How far did the car move during phase B of the jourey?","0 m","60 m","1.5 m","600 m","Motion","DistTimeGraph",
"The graph shows distance vs. time for part of a car journey.  How far did the car move during phase A of the jourey?","30 m","15 m","3 m","150 m","Motion","DistTimeGraph",
"The graph shows distance vs. time for part of a car journey.  How fast is the car moving during phase B of the jourey?","0 m/s","1.5 m/s","3 m/s","30 m/s","Motion","DistTimeGraph",
"The graph shows distance vs. time for part of a car journey.  How fast is the car moving during phase A of the jourey?","3 m/s","15 m/s","3 s/m","30 m/s","Motion","DistTimeGraph",

"Name the particle inside an atom that has a negative charge.","Electron","Neutron","Proton","Megatron","Electricity","Atom",
"Name the particle inside an atom that is responsible for conduction of Electricity in metals.","Electron","Neutron","Proton","Megatron","Electricity","Atom",
"Name the particle inside an atom that has a positive charge.","Proton","Electron","Neutron","Megatron","Electricity","Atom",
"We can work out the atomic number of an atom by counting the...","Protons","Nucleons","Neutrons","Megatrons","Electricity","Atom",
"Name the particle inside an atom that has no electrical charge.","Neutron","Electron","Proton","Megatron","Electricity","Atom",
"When we bring a positive charge near another positive charge they will...","Repel","Attract","Do Nothing","Get Married","Electricity","Topic",
"When we bring a negative charge near another negative charge they will...","Repel","Attract","Do Nothing","Get Married","Electricity","Topic",
"When we bring a positive charge near another negative charge they will...","Attract","Repel","Do Nothing","Get Married","Electricity","Topic",
"A device whose sole function is to slow current is called a...","Resistor","Capacitor","Bulb","Motor","Electricity","Topic",
"Name the device in the diagram.","Variable Resistor","Variable Capacitor","Variable Power Supply","Thermistor","Electricity","Rheostat",
"What is the component marked X in the circuit?","Variable Resistor","Variable Capacitor","Resistance Meter","Thermistor","Electricity","OhmsLawCircuit",


"What property do metals have that makes them good conductors of electricity?","Free Electrons","High melting point","Shiny surface","Free Protons","Electricity","Topic",
"Which of the following is the best conductor of electricity?","Copper","Zinc","Steel","Lead","Electricity","Topic",
"Which of the following is the worst conductor of electricity?","Rubber","Zinc","Steel","Lead","Electricity","Topic",
"Which of the following is the best electrical insulator?","Glass","Zinc","Steel","Lead","Electricity","Topic",
"If the Voltmeter reads 4V and the Ammeter reads 0.04A then what is the value of the Resistor R?","100 Ohms","0.001 Ohms","0.16 Ohms","100 Volts","Electricity","OhmsLawCircuit",
"The device marked A measures the ...?","Current","Potential Difference","Resistance","Voltage","Electricity","OhmsLawCircuit",
"The device marked V measures the ...?","Potential Difference","Current","Resistance","Charge","Electricity","OhmsLawCircuit",
"What do we need to do if we want to find the resistance R?","voltage / current","current x voltage","current + voltage","current - voltage","Electricity","OhmsLawCircuit",
		
"Why do the non-mixing liquids sort themselves into the order shown in the picture?","Less dense liquids float","More dense liquids float","The order is random.","They form a queue","Density","Topic",
"If the cylinder in the diagram has a density of 8g/cm³ and we cut it in half then each half will have a density of?","8 g/cm³","4 g/cm³","16 g/cm³","8 kg/m³","Density","Cylinder",
"If the cylinder in the diagram has a density of 600kg/m³ and we cut it in half then each half will have a density of?","600 kg/m³","1200 kg/m³","300 kg/m³","600 g/cm³","Density","Cylinder",
"If the cylinder in the diagram has a mass of 1000g and a volume of 200cm³ then what is its density?","5 g/cm³","5 kg/m³","5 N/m²","5 N/cm²","Density","Cylinder",
"If the cylinder in the diagram has a mass of 800g and a volume of 200cm³ then what is its density?","4 g/cm³","4 kg/m³","0.25 g/cm²","4 N/cm²","Density","Cylinder",
"If the cylinder in the diagram has a mass of 500g and a volume of 200cm³ then what is its density?","2.5 g/cm³","2.5 kg/m³","2.5 N/m²","0.4 g/cm³","Density","Cylinder",
"If the cylinder in the diagram has a mass of 20kg and a volume of 0.01 m³ then what is its density?","2000 kg/m³","2000 g/cm³","0.0005 kg/m³","2000 kg/m²","Density","Cylinder",
"If the cylinder in the diagram has a mass of 10kg and a volume of 0.02cm³ then what is its density?","500 kg/m³","500 g/cm³","0.002 kg/m³","500 kg/m²","Density","Cylinder",

"If the block in the diagram has a weight of 10N and a base with an area of 0.1m² then what pressure does it exert on the floor?","100 N/m²","100 m²/N","1 N/m²","0.01 N/m²","Pressure","Block",
"If the block in the diagram has a weight of 160N and a base with an area of 4m² then what pressure does it exert on the floor?","40 N/m²","40 m²/N","0.025 N/m²","0.025 Nm²","Pressure","Block",
"If the block in the exerts a pressure of 1500Pa and has a base with an area of 0.2m² then what is its weight?","300 N","300 kg","7500 N","7500 kg","Pressure","Block",
"If the block in the exerts a pressure of 500Pa and has a base with an area of 0.1m² then what is its weight?","50 N","50 kg","5000 N","5000 kg","Pressure","Block",
"If the syringe in the diagram is pushed with a force of 10N the plunger piston has an an area of 0.01m² then what pressure does it create in the liquid?","1000 N/m²","1000 m²/N","0.1 N/m²","0.001 N/m²","Pressure","Syringe",
"If the syringe in the diagram is pushed with a force of 5N the plunger piston has an an area of 0.01m² then what pressure does it create in the liquid?","500 N/m²","500 m²/N","0.05 N/m²","0.002 N/m²","Pressure","Syringe",
"If the syringe in the diagram is pushed with a force of 5N the plunger piston has an an area of 0.001m² then what pressure does it create in the liquid?","5000 N/m²","5000 m²/N","0.005 N/m²","0.0002 N/m²","Pressure","Syringe",

"A diver in a recompression chamber is subjected to a pressure of 400000Pa. What is the total force on a 0.01m² area of his skin?","4 kN","4000 kg","40000000 N","400 N","Pressure","Chamber",
"A diver in a recompression chamber is subjected to a total force of 1000kN spread out over her total skin area of 2m². What is the chamber pressure?","500 kPa","500 kN","500 Pa","2000 kPa","Pressure","Chamber",
"A diver in a recompression chamber is subjected to a total force of 2000kN spread out over his total skin area of 2m². What is the chamber pressure?","1000 kPa","1000 kN","1000 Pa","4000 kPa","Pressure","Chamber",
"A recompression chamber has an internal pressure of 400000Pa. If a total force of 4 million newtons acts on its inside surface then what is its inner surface area?","10 m²","10 cm²","10 N","10 Pa","Pressure","Chamber",
"A recompression chamber has an internal pressure of 200000Pa. If a total force of 16 million newtons acts on its inside surface then what is its inner surface area?","8 m²","8 cm²","8 N","8 Pa","Pressure","Chamber",
"A piston in a petrol engine is pushed by hot gas at a pressure of 600000N/m² and this pushes the top 0.01m² area of the piston down. What force is produced?","6000 N","6000 kg","6000 kN","60 MN","Pressure","CarPiston",
"A piston in a petrol engine is pushed by hot gas at a pressure of 500000Pa and this pushes the top 0.01m² area of the piston down. What force is produced?","5000 N","5000 kg","5000 kN","50 MN","Pressure","CarPiston",
"The piston in a petrol engine is pushed by hot gas with a force of 3000N and this acts on the top 0.01m² area of the piston. What is the pressure of the gas?","300 kPa","3000 N/m²","300 Pa","30 N/m²","Pressure","CarPiston",
"The piston in a petrol engine is pushed by hot gas with a force of 2000N and this acts on the top 0.01m² area of the piston. What is the pressure of the gas?","200000 Pa","2000 N/m²","200 Pa","20 N/m²","Pressure","CarPiston",
"A piston in a petrol engine is pushed by hot gas at a pressure of 400000N/m² with a force of 4000N. What is the area of the top of the piston?","0.01 m²","400 m²","400 cm²","0.001 m²","Pressure","CarPiston",
"A piston in a petrol engine is pushed by hot gas at a pressure of 600000N/m² with a force of 3000N. What is the area of the top of the piston?","0.005 m²","0.05 m²","0.05 cm²","200m²","Pressure","CarPiston",
		
"The force in the diagram will produce a moment in which direction?","Clockwise","Down","Up","Anticlockwise","Moments","Topic",
"The force in the diagram will produce turning effect called a...","Moment","Momentum","Pressure","Force","Moments","Topic",
"F1 is 4N and D1 is 3m.  What moment is caused by this pair?","12 Nm","12 Ncm","12 N","1.33 N/m","Moments","F1D1F2D2",
"F1 is 4N and D1 is 3cm.  What moment is caused by this pair?","12 Ncm","12 Nm","12 N","1.33 N/cm","Moments","F1D1F2D2",
"F1 is 3N and D1 is 4m.  What moment is caused by this pair?","12 Nm","12 Ncm","12 N","0.75 N/m","Moments","F1D1F2D2",
"F1 is 3N and D1 is 4cm.  What moment is caused by this pair?","12 Ncm","12 Nm","12 N","0.75 N/cm","Moments","F1D1F2D2",
"F1 is 6N and D1 is 3m.  What moment is caused by this pair?","18 Nm","18 Ncm","18 N","2 N/m","Moments","F1D1F2D2",
"F1 is 6N and D1 is 3cm.  What moment is caused by this pair?","18 Ncm","18 Nm","18 N","2 N/cm","Moments","F1D1F2D2",
"F1 is 3N and D1 is 6m.  What moment is caused by this pair?","18 Nm","18 Ncm","18 N","0.5 N/m","Moments","F1D1F2D2",
"F1 is 3N and D1 is 6cm.  What moment is caused by this pair?","18 Ncm","18 Nm","18 N","0.5 N/cm","Moments","F1D1F2D2",
"The force F is 5N and the rod is balanced.  What must be the value of the distance d?","4 m","4 cm","4 N","10 N","Moments","20NmGreen",
"The force F is 6N and the rod is balanced.  What must be the value of the distance d?","5 m","5 cm","5 N","11 N","Moments","30NmPurple",
"The distance d is 10m and the rod is balanced.  What must be the value of the Force F?","2 N","25 N","2 m","5 N","Moments","20NmGreen",
"The distance d is 3m and the rod is balanced.  What must be the value of the Force F?","10 N","5 N","10 m","10 N","Moments","30NmPurple",
"The forces in green produce a Clockwise moment.  What is the value of the Clockwise Moment?","20 Nm","20 Ncm","10 N","12 Nm","Moments","20NmGreen",
"The forces in purple produce an Anticlockwise moment.  What is the value of the Anticlockwise Moment?","30 Nm","30 Ncm","11 N","1.2 Nm","Moments","30NmPurple",
"The forces in green produce a Clockwise moment of 20Nm.  If the rod is balanced then what is the value of the Antilcockwise Moment?","20 Nm","20 Ncm","10 N","12 Nm","Moments","20NmGreen",

"How much moment is produced by the force on the spanner?","300 Ncm Clockwise","300 Ncm Anticlockwise","300 Nm Clockwise","300 Nm Anticlockwise","Moments","Span300NcmClock",
"If the force was doubled then how much moment would be produced by the force on the spanner?","600 Ncm Clockwise","600 Ncm Anticlockwise","300 Nm Anticlockwise","300 Ncm Anticlockwise","Moments","Span300NcmClock",
"If the force was halved then how much moment would be produced by the force on the spanner?","150 Ncm Clockwise","150 Ncm Anticlockwise","300 Nm Anticlockwise","300 Ncm Anticlockwise","Moments","Span300NcmClock",
"How much moment is produced by the force on the spanner?","800 Ncm Anticlockwise","800 Ncm Clockwise","800 Nm Clockwise","800 Nm Anticlockwise","Moments","Span800NcmAnti",
"If the force was doubled then how much moment would be produced by the force on the spanner?","1600 Ncm Anticlockwise","1600 Ncm Clockwise","800 Nm Anticlockwise","800 Ncm Anticlockwise","Moments","Span800NcmAnti",
"If the force was halved then how much moment would be produced by the force on the spanner?","400 Ncm Anticlockwise","400 Ncm Clockwise","800 Nm Anticlockwise","800 Ncm Anticlockwise","Moments","Span800NcmAnti",
"If the force in the diagram was applied 2cm closer to the pivot we would expect the moment to be...","Less than 800 Ncm","More than 800 Ncm","800 Ncm","More than 800 Nm","Moments","Span800NcmAnti",
"If the force in the diagram was applied 2cm further out from the pivot we would expect the moment to be...","More than 800 Ncm","Less than 800 Ncm","800 Ncm","More than 800 Nm","Moments","Span800NcmAnti"
	};
        /// <summary>
        /// Term rows of four strings each: description, answer word, topic, image name. Rows carry
        /// no wrong options. FillQuestionDatabase reads them in steps of four, so the array length
        /// must stay a multiple of four. If it isn't, the final partial row is dropped by the
        /// integer division that counts rows.
        /// </summary>
        public static string[] termQuestion = {

		"The name given to the state of an object when total moment on it is zero and the total force is also zero.","Equilibrium","Moments","Topic",
		"The state a See-Saw will be in if the total clockwise moment equals the total anticlockwise moment.","Balanced","Moments","Topic",
		"A door handle is an example of this type of simple machine.","Lever","Moments","Topic",
		"The name given to the product of the force acting on a lever and its distance from the pivot.","Moment","Moments","Topic",
		"The name given to the output force on a lever.","Load","Moments","Topic",
		"The name given to the input force on a lever.","Effort","Moments","Topic",
		"The centre of rotation of a turning lever.","Pivot","Moments","Topic",
		"The name given to an decrease in volume when the temperature drops.","Contraction","Heat","Topic",
		"The name given to an increase in volume when the temperature increases.","Expansion","Heat","Topic",
		"Fur, feathers and clothes are good insulators because they trap this.","Air","Heat","Topic",
		"Objects with a shiny silver surface are good ********* of heat radiation.","Reflectors","Heat","Topic",
		"Objects with a dull black surface are good ********* of heat radiation.","Absorbers","Heat","Topic",
		"Heat radiation finds it easy to leave an object with this type of surface.","Black","Heat","Topic",
		"Heat radiation finds it difficult to enter an object with this type of surface.","Silvered","Heat","Topic",
		"Convection occur in this group which covers liquids and gases.","Fluids","Heat","Topic",
		"Convection can not occur in this state of matter.","Solids","Heat","Topic",
		"The type of heat transfer that travels as an electromagnetic wave is called heat *********.","Radiation","Heat","Topic",
		"The type of heat transfer that operates from particle to particle without the particles themselves migrating.","Conduction","Heat","Topic",
		"The type of heat transfer that is characterised by particles of a fluid moving and carrying their heat with them.","Convection","Heat","Topic",
		"Humans rely on this as the root source of virtually all of their energy resources.","The Sun","Heat","Topic",
		"The quantity that describes the degree of hotness of an object.","Temperature","Heat","Topic",
		"The main greenhouse gas that is released into the atmosphere when fuels are combusted.","Carbon Dioxide","Energy","Topic",
		"The name given to any energy sources that nature can replace after we have used them.","Renewable","Energy","Topic",
		"The name given to any energy sources that are not replaced after we have used them.","Non-Renewable","Energy","Topic",
		"The name given to the group of energy sources that produce the most Greenhouse gases.","Fossil Fuels","Energy","Work",
		"The name given to the energy found when we multiply a Force by the Distance it caused an object to move.","Work Done","Energy","Work",
		"The name given to the ratio of Useful Energy Output to Total Energy Input for a device.","Efficiency","Energy","Topic",
		"The Law of ************ of Energy says that energy can neither be created nor destroyed.","Conservation","Energy","Topic",
		"The Useful Output energy of a machine can never exceed the ***** ***** energy.","Total Input","Energy","Topic",
		"The energy that comes out of a machine in an intended form is part of the ****** ****** energy.","Useful Output","Energy","Topic",
		"The energy type that is found in Food and Fuels.","Chemical","Energy","Topic",
		"The energy type that is present in a moving object.","Kinetic","Energy","Topic",
		"The energy type that is present in a streched spring is called ******* Potential Energy.","Elastic","Energy","Topic",
		"The energy type that is present in a mass raised above the Earth is called Gravitational ********* Energy.","Potential","Energy","Topic",
		"The energy type that is obtained when atoms split apart.","Nuclear","Energy","Topic",
		"The energy type that comes from a vibration in the air.","Sound","Energy","Topic",

		"Planets and stars are roughly this shape.","Spherical","Space","Jupiter",
		"The path of the orbit of planets round the sun takes this shape.","Elliptical","Space","Earth",
		"The orbit of the Earth round the sun takes this time roughly.","365 days","Space","Earth",
		"The rotation of the Earth on its axis takes this time roughly.","24 Hours","Space","Earth",
		"The rotation of the Earth on its axis causes us to have these.","Day & Night","Space","Earth",
		"The tilt in the Earth's axis of rotation causes us to have these variations diring the year.","Seasons","Space","Earth",
		"The name given to our own galaxy.","Milky Way","Space","Galaxy",
		"The name given to large localised collection of stars.","Galaxy","Space","Galaxy",
		"The name given to the explosion when a large star has consumed all of its fuel.","Supernova","Space","Supernova",
		"What planet has a famous large red spot.","Jupiter","Space","Jupiter",
		"What planet has the biggest system of rings.","Saturn","Space","Saturn",
		"What planet is known as the red planet.","Mars","Space","Topic",
		"The four large outer planets are covered by this group name.","Gas Giants","Space","Jupiter",
		"The Earth's only natural satellite is known by this name.","The Moon","Space","Topic",

		"A bar magnet will have two of these regions of concentrated magnetic force and we label them North and South.","Poles","Magnetism","Topic",
		"This material is a naturally occuring magnetic material and is also known as Magnetite.","Lodestone","Magnetism","Topic",
		"When a current is travelling towards you along a wire, the magnetic field will be in which direction (Right-Hand Grip Rule).","Anticlockwise","Magnetism","Topic",
		"When a current is travelling away from you along a wire, the magnetic field will be in which direction (Right-Hand Grip Rule).","Clockwise","Magnetism","Topic",

		"The particle inside an atom that has a positive charge.","Proton","Electricity","Atom",
		"The particle inside an atom that has no electrical charge.","Neutron","Electricity","Atom",
		"The particle inside an atom that has a negative charge.","Electron","Electricity","Atom",
		"When two objects push eachother apart they are said to do this.","Repel","Motion","Topic",
		"The flow of charge in a circuit is given this name.","Current","Electricity","OhmsLawCircuit2",
		"Another name for potential difference.","Voltage","Electricity","OhmsLawCircuit2",
		"The type of force that causes attraction between any two masses.","Gravitational","Motion","Topic",
		"The type of force that causes attraction between any two charges.","Electrostatic","Electricity","Topic",
		"The type of force that causes a compass to point north.","Magnetic","Electricity","Topic",
		"The name given to the force which acts in the upward direction on an aircraft in flight.","Lift","Motion","Topic",
		"The name given to the single force that represents the overall effect of a group of forces acting.","Resultant","Motion","Topic",
		"The name given to the effect on an object that always occurs when a resultant (unbalanced) force acts on it.","Acceleration","Motion","Topic",
		"The force which opposes the motion of surfaces sliding over eachother.","Friction","Motion","Topic",
		"The force which opposes the forward motion an aircraft in flight.","Air Resistance","Motion","Topic",
		"The force needed to keep an object moving in a circle.","Centripetal","Motion","Topic",
		"The general name given to a push or pull on an object.","Force","Motion","Topic",
		"The specific name given to the force gravity creates on an object is its ...","Weight","Motion","Topic",

		"In the Atmosphere we find that pressure decreases if we increase this quantity.","Altitude","Pressure","Diver",
		"In a liquid we find that pressure increases if we increase this quantity.","Depth","Pressure","Clouds",
		"When we do this to a knife blade we reduce the area of contact in order to increase the pressure at the point of contact.","Sharpen","Pressure","Knife",
		"The name given to the a mechanical system that uses pistons and pressure in a fluid to make parts move.","Hydraulic","Pressure","Block",
		"The name given to the property found when we divide the Force acting by the Area it acts over.","Pressure","Pressure","Block",
		"The name given to the property of an object calculated by dividing its Mass by its Volume.","Density","Density","Topic",
		"The name given to the amount of matter contained in an object is its ...","Mass","Density","Topic",
		"The name given to the amount of space occupied by an object is its ...","Volume","Density","Topic",

		"The distance between any point on a wave and the same point on the next wave.","Wavelength","WavesSoundLight","Topic",
		"The time for one whole moving wave to pass a fixed point.","Period","WavesSoundLight","Topic",
		"The number of complete waves passing a fixed point per second.","Frequency","WavesSoundLight","Topic",
		"The maximum displacement of a vibrating particle from its normal (undisturbed) position.","Amplitude","WavesSoundLight","Topic",

		"How far it is from one location to another.","Distance","Space","Topic",
		"The interval between one event and another.","Time","Space","Topic",
		"The longest wavelengths in the Electromagnetic Spectrum belong to this group.","Radio","WavesSoundLight","Topic",
		"The part of the Electromagnetic Spectrum that Satellite TV and RADAR use and Mobile Phonecalls are made over.","Microwave","WavesSoundLight","Topic",
		"The part of the Electromagnetic Spectrum that Thermal Imaging and TV Remote Controls use.","Infra Red","WavesSoundLight","Topic",
		"The part of the Electromagnetic Spectrum that can produce a Tan and Skin Cancer.","Ultraviolet","WavesSoundLight","Topic",
		"The part of the Electromagnetic Spectrum that can scan Luggage at the airport.","X-Ray","WavesSoundLight","Topic",
		"The part of the Electromagnetic Spectrum that is produced by some Radioactive substances.","Gamma Ray","WavesSoundLight","Topic",
		"The group of waves that can travel in a vacuum. (Eg. Radio, Infra Red etc.)","Electromagnetic","WavesSoundLight","Topic",
		"The group of waves that can NOT travel in a vacuum. (Eg. Sound)","Mechanical","WavesSoundLight","Topic",

		"The type of wave where the vibration is parallel to the direction of wave travel.","Longitudinal","WavesSoundLight","Topic",
		"The type of wave where the vibration is perpendicular to the direction of wave travel.","Transverse","WavesSoundLight","Topic",

"The name given to a reflected sound that is heard after the original sound.","Echo","WavesSoundLight","Topic",
"The angle at which Total Internal Reflection begins.","Critical","WavesSoundLight","Topic",
"A line perpendicular to an optical surface where the angle of incidence is measured to.","Normal","WavesSoundLight","Topic",
"The angle between the Incoming Ray and the Normal to the surface is called the Angle of ...","Incidence","WavesSoundLight","Topic",
"The angle between the Reflected Ray and the Normal to the surface is called the Angle of ...","Reflection","WavesSoundLight","Topic",
"The angle between the Refracted Ray and the Normal to the surface is called the Angle of ...","Refraction","WavesSoundLight","Topic",
"When flat waves pass through a small gap and spread out into concentric circles we call this...","Diffraction","WavesSoundLight","Topic",
"When two sets of waves meet they may cause Constructive and Destructive...","Interference","WavesSoundLight","Topic",
"The kind of interference where one wave cancels out the effect of the other.","Destructive","WavesSoundLight","Topic",
"The kind of interference where one wave adds with another to produce a larger amplitude.","Constructive","WavesSoundLight","Topic",
"Looking through a Magnifying Glass produces this type of image because the light rays never actually meet.","Virtual","WavesSoundLight","Topic",
"A projector produces this type of image because the light rays actually meet at the screen.","Real","WavesSoundLight","Topic",
"The kind of lens that can be used as a Magnifying Glass.","Converging","WavesSoundLight","Topic",
"The kind of lens that is concave on both sides.","Diverging","WavesSoundLight","Topic",
"This point on a lens is also called the Principal Focus ...","Focal Point","WavesSoundLight","Topic",
"The distance between the middle of the lens and its Principal Focus.","Focal Length","WavesSoundLight","Topic"
						};
        /// <summary>
        /// Calculation templates of twelve strings each. Columns 0 to 4 are the text before the
        /// first number, its unit, the text between, the second number's unit, and the closing
        /// text. Column 5 is the order code, column 6 the answer unit, columns 7 and 8 topic and
        /// image, and columns 9 to 11 the names of the answer, the first value and the second
        /// value. The order code must be one of the four cases handled in FillQuestionDatabase.
        /// </summary>
        public static string[] calcQuestion = {

		"If a car accelerates at ","m/s²"," and its speed increases by ","m/s"," then how long did this take?","2DIV1","s","Motion","Topic","Time","Acceleration","Change of Speed",
		"If a car accelerates at ","m/s²"," for a time of ","s"," then how much will its speed increse by?","1TIMES2","m/s","Motion","Topic","Change of Speed","Acceleration","Time",
		"If the speed of a car increases by ","m/s"," in a time of ","s"," then what is its acceleration?","1DIV2","m/s²","Motion","Topic","Acceleration","Change of Speed","Time",
		"If a car travels at an average speed of ","m/s"," for a time of ","s"," then how far will it go?","1TIMES2","m","Motion","Topic","Distance","Speed","Time",
		"If a car travels ","m"," in a time of ","s"," then what is its average speed?","1DIV2","m/s","Motion","Topic","Speed","Distance","Time",
		"If a car travels ","m"," at an average speed of ","m/s"," then how long did it take?","1DIV2","s","Motion","Topic","Time","Distance","Speed",

		"If ","J"," of work is done and the voltage is ","V"," then how much Charge has passed round the circuit?","1DIV2","C","Electricity","OhmsLawCircuit2","Charge","Work","Voltage",
		"If ","J"," of work is done when a Charge of ","C"," passes round the circuit then what is the voltage?","1DIV2","V","Electricity","OhmsLawCircuit2","Voltage","Work","Charge",
		"If the Voltage is ","V"," and a Charge of ","C"," passes round the circuit then how much energy is converted?","2TIMES1","J","Electricity","OhmsLawCircuit2","Work","Voltage","Charge",

		"If the Voltage across the resistor is ","V"," and the Resistance is ","®"," then what is the value of the Current?","1DIV2","A","Electricity","OhmsLawCircuit","Current","Voltage","Resistance",
		"If the Voltage across the resistor is ","V"," and the Current through it is ","A"," then what is the value of the Resistance?","1DIV2","®","Electricity","OhmsLawCircuit","Resistance","Voltage","Current",
		"If the Voltage across the resistor is ","V"," and the Current through it is ","A"," then what is the value of the Power wasted as heat in the Resistor?","1TIMES2","W","Electricity","OhmsLawCircuit","Power","Voltage","Current",


		"If the Mass of the cylinder is ","g"," and its Density is ","g/cm³"," then what is the Volume of the cylinder?","1DIV2","cm³","Density","Cylinder","Volume","Mass","Density",
		"If the Mass of the cylinder is ","g"," and its Volume is ","cm³"," then what is the Density of the material?","1DIV2","g/cm³","Density","Cylinder","Density","Mass","Volume",
		"If the Volume of the cylinder is ","cm³"," and the Density is ","g/cm³"," then what is the Mass of the cylinder?","2TIMES1","g","Density","Cylinder","Mass","Volume","Density",

		"If the Pressure under the block is ","N/m²"," and the Area of its base is ","m²"," then what is weight of the block?","1TIMES2","N","Pressure","Block","Force","Pressure","Area",
		"If the Weight of the block is ","N"," and the Area of its base is ","m²"," then what is the Pressure exerted on the floor?","1DIV2","Pa","Pressure","Block","Pressure","Force","Area",
		"If the Weight of the block is ","N"," and the Pressure under it is ","N/m²"," then what is the Area in contact with the floor?","1DIV2","m²","Pressure","Block","Area","Force","Pressure",
		"If the recompression chamber has an inner surface area of ","m²"," and the total force on the inner surface is ","Newtons"," then what is the value of the Pressure?","2DIV1","Pa","Pressure","Chamber","Pressure","Area","Force",

		"The block is pushed with a force of ","N"," and it has a mass of ","kg."," How much acceleration is produced if the surface has no friction?","1DIV2","m/s²","Motion","ForceOnBlock","Acceleration","Force","Mass",
		"The block is pushed with a force of ","N"," and its acceleration is ","m/s²."," What is the mass of the block if there is no friction?","1DIV2","kg","Motion","ForceOnBlock","Mass","Force","Acceleration",
		"The block has a mass of ","kg"," and its acceleration is ","m/s²."," How much force is acting if the surface has no friction?","1TIMES2","N","Motion","ForceOnBlock","Force","Mass","Acceleration",

		"The block is pushed with a force of ","N"," and it moves a distance of ","m."," How much work is done?","1TIMES2","J","Energy","Work","Work","Force","Distance",
		"The block is pushed with a force of ","N"," and ","J"," of work is done then how far does it move?","2DIV1","m","Energy","Work","Distance","Force","Work",
		"If the work done is ","J"," when the force causes the block to move a distance of ","m."," How much force is acting?","1DIV2","N","Energy","Work","Force","Work","Distance",

		"If the frequency of a wave is ","Hz"," and the speed of the wave is ","m/s"," then what is the value of the wavelength?","2DIV1","m","WavesSoundLight","Topic","Wavelength","Frequency","Speed",
		"If the wavelength of a wave is ","m"," and the frequency of the wave is ","Hz"," then what is the value of the speed?","2TIMES1","m/s","WavesSoundLight","Topic","Speed","Wavelength","Frequency",
		"If the wavelength of a wave is ","m"," and the speed of the wave is ","m/s"," then what is the value of the Frequency?","2DIV1","Hz","WavesSoundLight","Topic","Frequency","Wavelength","Speed"
						};
        /// <summary>
        /// True/false rows of four strings each: statement, answer, topic, image name.
        /// FillQuestionDatabase sets the two options to the literal strings "True" and "False". The
        /// answer column spells its values the same way, so qRightAnswer equals one of the two
        /// option texts exactly.
        /// </summary>
        public static string[] tfQuestion = {
		"Mercury is significantly more dense than water.","True","Density","Topic",
		"Mercury is significantly less dense than water.","False","Density","Topic",
		"Gases have lower densities than liquids.","True","Density","Topic",
		"Gases have higher densities than liquids.","False","Density","Topic",
		"An object will have a different density if we cut it in half.","True","Density","Cylinder",
		"Liquids that don't mix will arrange themselves in order of density with the most dense at the bottom.","True","Density","Topic",
		"Liquids that don't mix will arrange themselves in order of density with the most dense at the Top.","False","Density","Topic",
		"An object will float in a liquid if its density is lower than the density of the liquid.","True","Density","Topic",
		"An object will sink in a liquid if its density is lower than the density of the liquid.","False","Density","Topic",
		"An object will float in a liquid if its density is higher than the density of the liquid.","False","Density","Topic",
		"An object will sink in a liquid if its density is higher than the density of the liquid.","True","Density","Topic",
		"Tidal energy is caused by the sun.","False","Energy","Topic",
		"Tidal energy is caused by the moon.","True","Energy","Topic",
		"The efficiency of a device is the useful energy output divided by the total energy input.","True","Energy","Drill",
		"The efficiency of a device is the useful energy output multiplied by the total energy input.","False","Energy","Drill",
		"Virtually all of earths energy resources come either directly or indirectly from the sun.","True","Energy","Topic",
		"Wind energy does not come from the sun.","False","Energy","Topic",
		"Wind energy comes from the sun.","True","Energy","Topic",
		"The total energy coming out of a device cannot exceed the total energy going into it.","True","Energy","Drill",
		"Energy can be destroyed.","False","Energy","Topic",
		"Energy can be created.","False","Energy","Topic",
		"Energy can not be destroyed.","True","Energy","Topic",
		"Energy can not be created.","True","Energy","Topic",

		"The car travels 450m during the whole journey.","True","Motion","SpeedTimeGraph",
		"The car travels 30m during the whole journey.","True","Motion","DistTimeGraph",
		"The car travels 150m in stage A.","True","Motion","SpeedTimeGraph",
		"The car travels 300 metres in stage B.","True","Motion","SpeedTimeGraph",
		"The car travels 30m in stage A.","False","Motion","SpeedTimeGraph",
		"The car travels zero metres in stage B.","False","Motion","SpeedTimeGraph",
		"The car travels 30m in stage A.","True","Motion","DistTimeGraph",
		"The car travels zero metres in stage B.","True","Motion","DistTimeGraph",
		"The car is accelerating in stage A.","False","Motion","DistTimeGraph",
		"The car is travelling at a steady speed in stage B.","False","Motion","DistTimeGraph",
		"The car is accelerating in stage A.","True","Motion","SpeedTimeGraph",
		"The car is travelling at a steady speed in stage B.","True","Motion","SpeedTimeGraph",

		"End X of the bar magnet is a north pole.","False","Magnetism","BarMagnet",
		"End X of the bar magnet is a South pole.","True","Magnetism","BarMagnet",
		"End Y of the bar magnet is a north pole.","True","Magnetism","BarMagnet",
		"End Y of the bar magnet is a South pole.","False","Magnetism","BarMagnet",

		"End X of the bar magnet is a north pole.","True","Magnetism","Electromagnet",
		"End X of the electromagnet is a South pole.","False","Magnetism","Electromagnet",
		"End Y of the electromagnet is a north pole.","False","Magnetism","Electromagnet",
		"End Y of the electromagnet is a South pole.","True","Magnetism","Electromagnet",
		"Soft iron would be a good choice for a core material in the electromagnet.","True","Magnetism","Electromagnet",
		"Copper would be a bad choice for a core material in the electromagnet.","True","Magnetism","Electromagnet",

		"A Van De Graff Generator produces a high voltage from charges produced by friction.","True","Electricity","Topic",
		"Metals are good conductors because they have free protons.","False","Electricity","Topic",
		"Metals are good conductors because they have free electrons.","True","Electricity","Topic",
		"Photocopiers and laser printers make use of electrostatic attraction.","True","Electricity","Topic",
		"Current flows from negative to positive.","False","Electricity","OhmsLawCircuit2",
		"Electrons flow from negative to positive.","True","Electricity","OhmsLawCircuit2",
		"Current flows from positive to negative.","True","Electricity","OhmsLawCircuit2",
		"Electrons flow from positive to negative.","False","Electricity","OhmsLawCircuit2",
		"A fuse blows when too much current has been flowing in a circuit.","True","Electricity","OhmsLawCircuit2",

		"The Earth's Atmosphere is held in place by Gravity.","True","Space","Topic",
		"The Sun is not a Star.","False","Space","Sun",
		"The Sun is powered by Nuclear Fission.","False","Space","Sun",
		"The Sun is powered by Nuclear Fusion.","True","Space","Sun",

		"Winds and breezes are really examples of simple convection.","True","Heat","Clouds",
		"Insulating materials with Fibres trap Air and this is the main source of their insulating properties.","True","Heat","LoftInsulation",
		"The Camera is detecting Heat Radiation coming out of the house.","True","Heat","Topic",
		"Double Glazing improves your home by blocking the heat radiation leaving through the window.","False","Heat","DoubleGlazing",
		"Carpets do not stop heat loss through the floor.","False","Heat","DoubleGlazing",
		"Vacuum flasks actually contain a real vacuum.","True","Heat","VacuumFlasks",

		"Mechanical waves can travel through a Vacuum.","False","WavesSoundLight","Topic",
		"Sound can travel through a Vacuum.","False","WavesSoundLight","Topic",
		"Light can travel through a Vacuum.","True","WavesSoundLight","Topic",
		"Ultraviolet light can travel through a Vacuum.","True","WavesSoundLight","Topic",
		"Infared radiation can travel through a Vacuum.","True","WavesSoundLight","Topic",
		"Radio waves can travel through a Vacuum.","True","WavesSoundLight","Topic",
		"X-Rays can travel through a Vacuum.","True","WavesSoundLight","Topic",
		"Microwaves can travel through a Vacuum.","True","WavesSoundLight","Topic",
		"Gamma Rays can travel through a Vacuum.","True","WavesSoundLight","Topic",
		"Destructive Interference can cause sound from one source to get Quieter when you add a second sound source.","True","WavesSoundLight","Topic",
		"Diffraction can help a sound to travel round a corner.","True","WavesSoundLight","Topic",
		"Different colours of Light travel at the same speed in glass.","False","WavesSoundLight","Prism",
		"Different colours of Light travel at Different speeds in glass.","True","WavesSoundLight","Prism",
		"The splitting up of White Light by the prism shows that White Light is actually a mixture of colours.","True","WavesSoundLight","Prism",
		"Light travelling from air to glass cannot experience Total Internal Reflection.","True","WavesSoundLight","Topic",

		"The distance 'h' in the diagram is called the Amplitude of the Wave.","True","WavesSoundLight","Topic",
		"The distance 'h' in the diagram is called the Wavelength of the Wave.","False","WavesSoundLight","Topic",
		"The distance 'd' in the diagram is called the Frequency of the Wave.","False","WavesSoundLight","Topic",
		"The distance 'd' in the diagram is called the Wavelength of the Wave.","True","WavesSoundLight","Topic",
		"If we divide the Speed of the wave by Distance 'd' we get the Frequency of the Wave.","True","WavesSoundLight","Topic",

		"A Transverse Wave is one where the vibration direction is parallel to the direction of wave travel.","False","WavesSoundLight","Topic",
		"A Transverse Wave is one where the vibration direction is perpendicular to the direction of wave travel.","True","WavesSoundLight","Topic",
		"A Longitudinal Wave is one where the vibration direction is parallel to the direction of wave travel.","True","WavesSoundLight","Topic",
		"A Longitudinal Wave is one where the vibration direction is perpendicular to the direction of wave travel.","False","WavesSoundLight","Topic",

		"Sound is an example of a Longitudinal Mechanical Wave.","True","WavesSoundLight","Loudspeaker",
		"Sound is an example of a Transverse Mechanical Wave.","False","WavesSoundLight","Loudspeaker",
		"Sound is an example of a Longitudinal Electromagnetic Wave.","False","WavesSoundLight","Loudspeaker",

		"The Moment of a Force is found by multiplying the Force by its perpendicular Distance from the Piviot.","True","Moments","Topic",
		"The purple quantities represent a moment of 30 Nm Anticlockwise.","True","Moments","30NmPurple",
		"The purple quantities represent a moment of 30 Nm Clockwise.","False","Moments","30NmPurple",
		"The green quantities represent a moment of 20 Nm Anticlockwise.","False","Moments","20NmGreen",
		"The green quantities represent a moment of 20 Nm Clockwise.","True","Moments","20NmGreen",
		"The turning effect of a force is called the momentum.","False","Moments","Topic",
		"The turning effect of a force is called the moment.","True","Moments","Topic",

		"A knife produces high pressure at its edge by having a very small area of contact.","True","Pressure","Knife",
		"A knife produces low pressure at its edge by having a very small area of contact.","False","Pressure","Knife",
		"If a diver surfaces too quickly they can develop gas bubbles in their blood due to the drop in pressure.","True","Pressure","Diver",
		"Pressure in a liquid decreases with depth.","False","Pressure","Diver",
		"Pressure in a liquid increases with depth.","True","Pressure","Diver",
		"Pressure equals the Area divided by the Force acting on that area.","False","Pressure","Block",
		"Pressure equals the Area divided by the Force acting on that area.","False","Pressure","Block",
		"The Recompression Chamber simulates diving to a depth by reducing the Pressure on the diver's body.","False","Pressure","Block",
		"Pressure equals the Force divided by the Area the force acts over.","True","Pressure","Block"
						};
        /// <summary>
        /// Unit rows of four strings each: description, unit answer, topic, image name. Like term
        /// rows, they give no wrong options, and the array length has to stay a multiple of four to
        /// keep every row aligned.
        /// </summary>
        public static string[] unitQuestion = {

"The unit of Frequency when a Speed in Kilometres per Second is divided by a Wavelength in Millimetres.","MHz","WavesSoundLight","Topic",
"The unit of Frequency when a Speed in Kilometres per Second is divided by a Wavelength in Metres.","kHz","WavesSoundLight","Topic",
"The unit of Frequency when a Speed in Metres per Second is divided by a Wavelength in Metres.","Hertz","WavesSoundLight","Topic",


"The unit of Volume when a Mass in Kilograms is divided by a Density in Kilograms per Metre Cubed.","m³","Density","Topic",
"The unit of Volume when a Mass in Grams is divided by a Density in Grams per Centimetre Cubed.","cm³","Density","Topic",
"The unit of Density when a Mass in Grams is divided by a Volume in Centimetres Cubed.","g/cm³","Density","Topic",
"The unit of Density when a Mass in Kilograms is divided by a Volume in Metres Cubed.","kg/m³","Density","Topic",


"The unit of Moment when a Force in Kilonewtons is multiplied by a Distance in Metres.","kNm","Moments","Topic",
"The unit of Moment when a Force in Newtons is multiplied by a Distance in Metres.","Nm","Moments","Topic",
"The unit of Moment when a Force in Newtons is multiplied by a Distance in Centimetres.","Ncm","Moments","Topic",

"The unit of Radioactive Activity.","Bequerel","Electricity","Atom",
"The unit of Magnetic Field Strength.","Tesla","Magnetism","Topic",
"The unit of Absolute Temperature.","Kelvin","Heat","Topic",


"The unit of Pressure when a Force in Newtons is divided by a contact Area in square metres.","Pa","Pressure","Block",
"The unit of Pressure when a Force in Newtons is divided by a contact Area in square centimetres.","N/cm²","Pressure","Block",
"The unit of Area when a Force in Newtons is divided by a Pressure in Pascals.","m²","Pressure","Block",
"The unit of Area when a Force in Newtons is divided by a Pressure in N/cm².","cm²","Pressure","Block",

"The unit of Speed when a Distance in Metres is divided by a Time in Seconds.","m/s","Motion","Topic",
"The unit of Speed when a Distance in Centimetres is divided by a Time in Seconds.","cm/s","Motion","Topic",
"The unit of Distance when a Speed in m/s is multiplied by a Time in Seconds.","m","Motion","Topic",
"The unit of Distance when a Speed in cm/s is multiplied by a Time in Seconds.","cm","Motion","Topic",

"The unit of Charge when a Current in Amps is multiplied by a Time in Seconds.","Coulombs","Electricity","OhmsLawCircuit2",
"The unit of Charge when a Current in Milliamps is multiplied by a Time in Seconds.","mC","Electricity","OhmsLawCircuit2",
"The unit of Charge when a Current in Amps is multiplied by a Time in Milliseconds.","kC","Electricity","OhmsLawCircuit2",
"The unit of Current when a Voltage in Volts is divided by a Resistance in Ohms.","Amperes","Electricity","OhmsLawCircuit2",
"The unit of Current when a Voltage in MilliVolts is divided by a Resistance in Ohms.","mA","Electricity","OhmsLawCircuit2",
"The unit of Voltage when a Current in MilliAmps is multiplied by a Resistance in Ohms.","mV","Electricity","OhmsLawCircuit2",
"The unit of Voltage when a Current in Amps is multiplied by a Resistance in Ohms.","Volts","Electricity","OhmsLawCircuit2",
"The unit of Resistance when a Voltage in Volts is divided by a Current in Amps.","Ohms","Electricity","OhmsLawCircuit2",
"The unit of Resistance when a Voltage in Volts is divided by a Current in mA.","k®","Electricity","OhmsLawCircuit2",
"The unit of Voltage when a Current in Amps is multiplied by a Resistance in KiloOhms.","kV","Electricity","OhmsLawCircuit2",
"The unit of Work when a Force in KiloNewtons is multiplied by a Distance in Metres.","kJ","Energy","Topic",
"The unit of Work when a Force in MilliNewtons is multiplied by a Distance in Metres.","mJ","Energy","Topic",
"The unit of Work when a Force in Newtons is multiplied by a Distance in Metres.","Joules","Energy","Topic",
"The unit of Power when a Work in Joules is divided by a Time in Seconds.","Watts","Energy","Topic",
"The unit of Power when a Work in Joules is divided by a Time in Milliseconds.","kW","Energy","Topic",
"The unit of Power when a Work in Kilojoules is divided by a Time in Seconds.","mW","Energy","Topic"

};
        /// <summary>
        /// Equation rows share the seven-column layout of mcQuestion. The correct equation comes
        /// first and is followed by three distractors, so the stored correct answer and option one
        /// always hold the same text.
        /// </summary>
        public static string[] eqQuestion = {

"The Equation for the Distance Travelled given the Time Taken for a journey and the Average Speed.","Distance = Speed x Time","Distance = Speed / Time","Distance = Speed + Time","Distance = Time / Speed","Motion","Topic",
"The Equation for the Time Taken for a journey given the Average Speed and the Distance Travelled.","Time = Distance / Speed","Time = Distance x Speed","Time = Distance - Speed","Time = Speed / Distance","Motion","Topic",
"The Equation for the Average Speed given the Time Taken to travel a known Distance Travelled.","Speed = Distance / Time","Speed = Distance x Time","Speed = Distance - Time","Speed = Time / Distance","Motion","Topic",

"The Equation for the Work Done given the Power and the Time Taken.","Work = Power x Time","Work = Power / Time","Work = Power + Time","Work = Time / Power","Energy","Work",
"The Equation for the Time Taken given the Work Done and the Power.","Time = Work / Power","Time = Work x Power","Time = Work - Power","Time = Power / Work","Energy","Work",
"The Equation for the Power given the Work Done and the Time Taken.","Power = Work / Time","Power = Work / Time","Power = Time / Work","Power = Work - Time","Energy","Work",

"The Equation for the Distance an object moves given the Force acting on it and the work that Force does.","Distance = Work / Force","Distance = Work x Force","Distance = Work - Force","Distance = Force / Work","Energy","Work",
"The Equation for the Force given the Work it does on an object and the Distance the object is moved.","Force = Work / Distance","Force = Work x Distance","Force = Work - Distance","Force = Distance / Work","Energy","Work",
"The Equation for the Work done by a Force on an object given the Force and the Distance the object is moved by it.","Work = Force x Distance","Work = Force + Distance","Work = Force / Distance","Work = Force - Distance","Energy","Work",

"The Equation for the Distance from the Pivot given the Force and the Moment it creates on the object.","Distance = Moment / Force","Distance = Moment x Force","Distance = Moment - Force","Distance = Force / Moment","Moments","Topic",
"The Equation for the Force given the Moment it creates and the Distance from the Pivot.","Force = Moment / Distance","Force = Moment x Distance","Force = Moment - Distance","Force = Distance / Moment","Moments","Topic",
"The Equation for the Moment of a Force on an object given the Force and the Distance from the Pivot.","Moment = Force x Distance","Moment = Force + Distance","Moment = Force / Distance","Moment = Force - Distance","Moments","Topic",

"The Equation for the Speed of a Wave given the Frequency and the Wavelength.","Speed = Frequency x Wavelength","Speed = Wavelength / Frequency","Speed = Frequency + Wavelength","Speed = Frequency / Wavelength","WavesSoundLight","Topic",
"The Equation for the Wavelength of a Wave given the Speed and the Frequency.","Wavelength = Speed / Frequency","Wavelength = Speed x Frequency","Wavelength = Speed - Frequency","Wavelength = Frequency / Speed","WavesSoundLight","Topic",
"The Equation for Frequency of a Wave the given the Wavelength and the Speed.","Frequency = Speed / Wavelength","Frequency = Speed x Wavelength","Frequency = Speed + Wavelength","Frequency = Wavelength / Speed","WavesSoundLight","Topic",

"The Equation for the Current flowing when given the Charge and the Time.","Current = Charge / Time","Current = Charge x Time","Current = Time / Charge","Current = Charge + Time","Electricity","OhmsLawCircuit2",
"The Equation for the Time when given the Current flowing and the Charge.","Time = Charge / Current","Time = Charge x Current","Time = Charge - Current","Time = Current / Charge","Electricity","OhmsLawCircuit2",
"The Equation for the Charge passed when given the Current flowing and the Time.","Charge = Current x Time","Charge = Time / Current","Charge = Current / Time","Charge = Time + Current","Electricity","OhmsLawCircuit2",

"The Equation for the Current flowing when given the Power and the Voltage.","Current = Power / Voltage","Current = Power x Voltage","Current = Voltage / Power","Current = Power + Voltage","Electricity","OhmsLawCircuit2",
"The Equation for the Voltage when given the Current flowing and the Power.","Voltage = Power / Current","Voltage = Power x Current","Voltage = Power - Current","Voltage = Current / Power","Electricity","OhmsLawCircuit2",
"The Equation for the Electrical Power when given the Current flowing and the Voltage.","Power = Voltage x Current","Power = Voltage / Current","Power = Current / Voltage","Power = Voltage + Current","Electricity","OhmsLawCircuit2",

"The Equation for the Resistance when given the Current flowing and the Voltage.","Resistance=Voltage/Current","Resistance=VoltagexCurrent","Resistance=Current/Voltage","Resistance=Voltage+Current","Electricity","OhmsLawCircuit2",
"The Equation for the Current when given the Resistance and the Voltage across it.","Current=Voltage/Resistance","Current=VoltagexResistance","Current=Resistance/Voltage","Current=Voltage+Resistance","Electricity","OhmsLawCircuit2",
"The Equation for the Voltage when given the Current flowing and the Resistance.","Voltage=Current x Resistance","Voltage=Resistance/Current","Voltage=Current/Resistance","Voltage=Resistance+Current","Electricity","OhmsLawCircuit2",

"The Equation for the contact Area when given the Force acting and the Pressure it creates.","Area = Force / Pressure","Area = Pressure / Force","Area = Pressure x Force","Area = Pressure + Force","Pressure","Block",
"The Equation for the Pressure when given the Force acting and the Area it acts over.","Pressure = Force / Area","Pressure = Area / Force","Pressure = Area x Force","Pressure = Force x Distance","Pressure","Block",
"The Equation for the Force acting when given the Pressure exerted and the Area the Force acts over.","Force = Pressure x Area","Force = Pressure / Area","Force = Area / Pressure","Force = Pressure - Area","Pressure","Block",

"The Equation for the Volume when given the Mass of an object and its Density.","Volume = Mass / Density","Volume = Density / Mass","Volume = Density x Mass","Volume = Density + Mass","Density","Cylinder",
"The Equation for the Density when given the Mass of an object and its Volume.","Density = Mass / Volume","Density = Volume / Mass","Density = Volume x Mass","Density = Mass x Distance","Density","Cylinder",
"The Equation for the Mass of an object when given its Density and its Volume.","Mass = Density x Volume","Mass = Density / Volume","Mass = Volume / Density","Mass = Density - Volume","Density","Cylinder"
};
        /// <summary>
        /// High-score table stored as four parallel arrays, where entry i of each array belongs to
        /// the same record. Arrays are reference types, so copying this struct copies only the
        /// references. Two copies share and change the same arrays.
        /// </summary>
        [Serializable]
        public struct HighScoreData
        {
            public string[] PlayerName;
            public int[] Score;
            public int[] TotalCorrect;
            public int[] TotalQuestions;
            /// <summary>
            /// Equals the array length when the count constructor is used. The implicit
            /// parameterless constructor leaves Count at 0 and every array null.
            /// </summary>
            public int Count;

            /// <summary>
            /// Allocates all four arrays at the same length, so any index below count is valid in
            /// each of them. For example, HighScoreData(8) gives eight empty names and zeroed
            /// numbers.
            /// </summary>
            public HighScoreData(int count)
            {
                PlayerName = new string[count];
                Score = new int[count];
                TotalCorrect = new int[count];
                TotalQuestions = new int[count];
                Count = count;
            }
        }

        /// <summary>
        /// A smaller high-score table with only names and scores. It has the same parallel-array
        /// layout and the same shared-array behaviour on copy as HighScoreData.
        /// </summary>
        [Serializable]
        public struct MUMHighScoreData
        {
            public string[] PlayerName;
            public int[] Score;
            public int Count;

            public MUMHighScoreData(int count)
            {
                PlayerName = new string[count];
                Score = new int[count];
                Count = count;
            }
        }

        /// <summary>
        /// Snapshot of quiz settings in one serializable value. Because it is a struct, assigning
        /// it to a local makes a copy, and changing that copy leaves gameSettings itself unchanged.
        /// </summary>
        [Serializable]
        public struct GameSettingsData
        {
            public bool faceDown;
            public bool navAssist;
            public bool letterMatching;
            public bool reviseMode;
            /// <summary>
            /// Holds the same kind of value as the static currentGameType, an index that can
            /// address the four-entry gameTypes array.
            /// </summary>
            public int currentGameType;
            public int rounds;
            public int roundOneQuestions;
            public double questionTime;
        }

        /// <summary>
        /// Snapshot of the pairs-game settings. Its fields have the same names as the static
        /// options kept further down, such as themedBacks, pairsToFind, selectTileSet and moveTime.
        /// </summary>
        [Serializable]
        public struct MUMGameSettingsData
        {
            public bool navAssist;
            public bool letterMatching;
            public bool themedBacks;
            public bool moveTimerON;
            public int currentGameType;
            public int rounds;
            public int pairsToFind;
            public int selectTileSet;
            public double moveTime;
        }

        /// <summary>
        /// Works for a list of any element type. It moves the items out one by one in random order
        /// and returns a new list. The list passed in is left empty afterwards.
        /// </summary>
        private static List<T> MixList<T>(List<T> inputList)
        {
            List<T> randomList = new List<T>();

            // A new Random is created on every call, so each call shuffles on its own and shares
            // no generator with FillQuestionDatabase.
            Random r = new Random();
            int randomIndex = 0;
            // Runs once per item. An empty input skips the loop and returns an empty list. Each
            // pass shrinks the input by exactly one, so the loop always ends.
            while (inputList.Count > 0)
            {
                randomIndex = r.Next(0, inputList.Count);       //Choose a random object in the list  
                randomList.Add(inputList[randomIndex]);         //add it to the new random list  
                inputList.RemoveAt(randomIndex);                //remove to avoid duplicates  
            }

            return randomList;                                  //return the new random list  
        }

        public static bool getNewRound = false;
        public static bool getNewQuestion = false;
        public static bool markingTime = false;
        /// <summary>
        /// Defaults to the equation type. It is read as a plain value, and no method in this class
        /// changes it.
        /// </summary>
        public static QuestionType getNewQuestionType = QuestionType.EQ;
        public static bool activeMarking = false;
        public static bool activeQuestion = false;

        /// <summary>
        /// Builds the question list for one game: a shuffled copy of allQuestions, with
        /// switched-off topics removed. Trial mode keeps only the Pressure and Space questions.
        /// FillQuestionDatabase has to run first, or the result is empty.
        /// </summary>
        public static void CopyQuestionDatabase ()
        {
            // Empties the list object currentQuestions still points to before the field is
            // replaced. Holders of that old object therefore see it emptied.
            currentQuestions.Clear();
            // The identity delegate makes ConvertAll build a new list holding the same elements as
            // allQuestions. This means the shuffle and the removals below change only the new
            // list, never allQuestions.
            currentQuestions = allQuestions.ConvertAll<Question>(delegate(Question input) { return input; });
            // MixList empties the list it receives, which is the ConvertAll copy just built, and
            // returns a fresh shuffled list. Shuffling before filtering works because RemoveAll
            // keeps the relative order of what remains.
            currentQuestions = MixList(currentQuestions);

            // Makes sure at least one topic survives the filters below. The change to pressureTopic
            // is stored in the shared static field, so it stays on after this call. Trial mode
            // keeps only Pressure and Space, so there it is enough that both are off.
            if ((Guide.IsTrialMode || !densityTopic && !electricityTopic && !energyTopic && !heatTopic && !magnetismTopic && !momentsTopic && !motionTopic && !wavesSoundLightTopic) && !pressureTopic && !spaceTopic)//If all false then make pressure true
            {
                pressureTopic = true;
            }

            //check trial mode or not and exclude currentQuestions appropriately
            if (!densityTopic || Guide.IsTrialMode)
            {
                // The topic compare is an exact, case-sensitive string equality. A question whose
                // topic reads "density" would survive this filter.
                currentQuestions.RemoveAll(delegate(Question q) { return q.qTopic == "Density"; });
            }
            if (!electricityTopic || Guide.IsTrialMode)
            {
                currentQuestions.RemoveAll(delegate(Question q) { return q.qTopic == "Electricity"; });
            }
            if (!energyTopic || Guide.IsTrialMode)
            {
                currentQuestions.RemoveAll(delegate(Question q) { return q.qTopic == "Energy"; });
            }
            if (!heatTopic || Guide.IsTrialMode)
            {
                currentQuestions.RemoveAll(delegate(Question q) { return q.qTopic == "Heat"; });
            }
            if (!magnetismTopic || Guide.IsTrialMode)
            {
                currentQuestions.RemoveAll(delegate(Question q) { return q.qTopic == "Magnetism"; });
            }
            if (!momentsTopic || Guide.IsTrialMode)
            {
                currentQuestions.RemoveAll(delegate(Question q) { return q.qTopic == "Moments"; });
            }
            if (!motionTopic || Guide.IsTrialMode)
            {
                currentQuestions.RemoveAll(delegate(Question q) { return q.qTopic == "Motion"; });
            }
            // Pressure and Space are removed only when their own flags are off, with no trial-mode
            // test. This is why trial mode keeps these two topics. Example: with all flags on and
            // trial mode active, only questions with topic "Pressure" or "Space" remain.
            if (!pressureTopic)
            {
                currentQuestions.RemoveAll(delegate(Question q) { return q.qTopic == "Pressure"; });
            }
            if (!spaceTopic)
            {
                currentQuestions.RemoveAll(delegate(Question q) { return q.qTopic == "Space"; });
            }
            if (!wavesSoundLightTopic || Guide.IsTrialMode)
            {
                currentQuestions.RemoveAll(delegate(Question q) { return q.qTopic == "WavesSoundLight"; });
            }
        }

        /// <summary>
        /// Turns every string table into Question objects and appends them to allQuestions, one
        /// question type after another. The calculation templates are instantiated ten times each
        /// with fresh random numbers. Nothing here clears allQuestions first, so each further call
        /// appends a second full set, including new random calculation variants.
        /// </summary>
        public static void FillQuestionDatabase()
        {
            // Starts the "groupJingles" cue before any questions are built.
            AudioManager.PlayCue("groupJingles");
            // One generator serves every calculation template in this call.
            Random random = new Random();

            //Equation questions: text, answer, four options, topic, image
            int fields = 7;
            // Integer division gives the number of whole rows. For example, a 70-string table
            // gives 10 rows, and a 72-string table still gives 10, with the last two strings
            // ignored.
            int count = eqQuestion.Length / fields;
            for (int i = 0; i < count; i++)
            {
                int row = i * fields;
                // Every question starts from a constructor call with blank strings and zeros. The
                // fields that matter for its type are then assigned one by one below.
                Question question = new Question(QuestionType.EQ, "", "", "", "", "", "", 0, 0, 0, "", "", "", "", "", "");
                question.qText = eqQuestion[row];
                // Column 1 is stored both as the right answer and as option one, so the correct
                // choice is always option one in the stored data.
                question.qRightAnswer = eqQuestion[row + 1];
                question.qOption1Text = eqQuestion[row + 1];
                question.qOption2Text = eqQuestion[row + 2];
                question.qOption3Text = eqQuestion[row + 3];
                question.qOption4Text = eqQuestion[row + 4];
                question.qTopic = eqQuestion[row + 5];
                question.qImage = eqQuestion[row + 6];
                allQuestions.Add(question);
            }

            //Multiple choice questions: text, answer, four options, topic, image
            fields = 7;
            count = mcQuestion.Length / fields;
            for (int i = 0; i < count; i++)
            {
                int row = i * fields;
                Question question = new Question(QuestionType.MC, "", "", "", "", "", "", 0, 0, 0, "", "", "", "", "", "");
                question.qText = mcQuestion[row];
                question.qRightAnswer = mcQuestion[row + 1];
                question.qOption1Text = mcQuestion[row + 1];
                question.qOption2Text = mcQuestion[row + 2];
                question.qOption3Text = mcQuestion[row + 3];
                question.qOption4Text = mcQuestion[row + 4];
                question.qTopic = mcQuestion[row + 5];
                question.qImage = mcQuestion[row + 6];
                allQuestions.Add(question);
            }

            //True/False questions: text, answer, topic, image
            fields = 4;
            count = tfQuestion.Length / fields;
            for (int i = 0; i < count; i++)
            {
                int row = i * fields;
                // True/false rows use only options one and two, and this method leaves options
                // three and four as they came from the constructor.
                Question question = new Question(QuestionType.TF, "", "", "", "", "", "", 0, 0, 0, "", "", "", "", "", "");
                question.qText = tfQuestion[row];
                question.qRightAnswer = tfQuestion[row + 1];
                question.qOption1Text = "True";
                question.qOption2Text = "False";
                question.qTopic = tfQuestion[row + 2];
                question.qImage = tfQuestion[row + 3];
                allQuestions.Add(question);
            }

            //Term questions: text, answer, topic, image
            fields = 4;
            count = termQuestion.Length / fields;
            for (int i = 0; i < count; i++)
            {
                int row = i * fields;
                // Term and unit questions get their answer, topic and image, but no option texts
                // are set here.
                Question question = new Question(QuestionType.Term, "", "", "", "", "", "", 0, 0, 0, "", "", "", "", "", "");
                question.qText = termQuestion[row];
                question.qRightAnswer = termQuestion[row + 1];
                question.qTopic = termQuestion[row + 2];
                question.qImage = termQuestion[row + 3];
                allQuestions.Add(question);
            }

            //Unit questions: text, answer, topic, image
            fields = 4;
            count = unitQuestion.Length / fields;
            for (int i = 0; i < count; i++)
            {
                int row = i * fields;
                Question question = new Question(QuestionType.Unit, "", "", "", "", "", "", 0, 0, 0, "", "", "", "", "", "");
                question.qText = unitQuestion[row];
                question.qRightAnswer = unitQuestion[row + 1];
                question.qTopic = unitQuestion[row + 2];
                question.qImage = unitQuestion[row + 3];
                allQuestions.Add(question);
            }

            //Calculation questions: text parts, order, unit, topic, image, quantity names
            fields = 12;
            // With twelve columns per template, the 28 rows of calcQuestion give 28 templates per
            // pass. The ten passes of the loop below therefore add 280 calculation questions.
            count = calcQuestion.Length / fields;
            // Declared outside the loops on purpose. When a template hits the default branch,
            // these keep the values from the previous template, and those old values are what get
            // stored on the question.
            int answer = 0;
            int firstValue = 0;
            int secondValue = 0;
            string unit = "";
            string answerName = "";
            string firstName = "";
            string secondName = "";
            // Each pass makes another full set of every template with newly drawn numbers. Ten
            // copies per template give a game many numeric variants of the same wording.
            for (int repeat = 0; repeat < 10; repeat++)
            {
                for (int i = 0; i < count; i++)
                {
                    int row = i * fields;
                    Question question = new Question(QuestionType.Calc, "", "", "", "", "", "", 0, 0, 0, "", "", "", "", "", "");
                    // The order code decides which stored value is the answer. 1DIV2 means
                    // first/second, 2DIV1 means second/first, and both TIMES codes mean the
                    // product.
                    string calcOrder = calcQuestion[row + 5];
                    string text = "";
                    bool generated = true;

                    switch (calcOrder)
                    {
                        // The first value is built as a product so the division comes out whole.
                        // Random.Next excludes its upper bound, so secondValue and answer each lie
                        // in 2..8. Example: secondValue 4 and answer 6 give firstValue 24, and row
                        // 5 reads "If a car travels 24m in a time of 4s then what is its average
                        // speed?", with answer 6.
                        case "1DIV2":
                            secondValue = random.Next(2, 9);
                            answer = random.Next(2, 9);
                            firstValue = answer * secondValue;
                            break;
                        // Same idea with the roles swapped: firstValue is 2..9, answer 2..14, and
                        // secondValue is their product. Example: firstValue 3 and answer 5 give
                        // secondValue 15, and row 1 asks how long a car accelerating at 3m/s²
                        // takes to gain 15m/s, with answer 5.
                        case "2DIV1":
                            firstValue = random.Next(2, 10);
                            answer = random.Next(2, 15);
                            secondValue = firstValue * answer;
                            break;
                        // Multiplication gives the same result in either order, so both codes
                        // share one branch. firstValue is 2..9 and secondValue 2..14, so the
                        // answer ranges from 4 to 126. Example: 5 m/s for 12 s gives 60 m.
                        case "1TIMES2":
                        case "2TIMES1":
                            firstValue = random.Next(2, 10);
                            secondValue = random.Next(2, 15);
                            answer = firstValue * secondValue;
                            break;
                        // An unknown order code leaves the question text empty. The values, names
                        // and unit are then the leftovers from the previous template, or zeros and
                        // empty strings if this is the very first one.
                        default:
                            generated = false;
                            break;
                    }

                    if (generated)
                    {
                        // Joins the text parts with the two numbers, each followed directly by its
                        // unit with no space. Example: "If the Mass of the cylinder is " + 24 +
                        // "g" + ... gives "If the Mass of the cylinder is 24g and its Density is
                        // 4g/cm³ then what is the Volume of the cylinder?".
                        text = calcQuestion[row] + firstValue + calcQuestion[row + 1] + calcQuestion[row + 2] + secondValue + calcQuestion[row + 3] + calcQuestion[row + 4];
                        answerName = calcQuestion[row + 9];
                        firstName = calcQuestion[row + 10];
                        secondName = calcQuestion[row + 11];
                        unit = calcQuestion[row + 6];
                    }

                    // A holds the answer, B the first value and C the second, each with its
                    // matching name. This lets the relation be rebuilt later from the order code:
                    // for 1DIV2, A = B / C, as in 6 = 24 / 4.
                    question.qCalcOrder = calcOrder;
                    question.qText = text;
                    question.A = answer;
                    question.B = firstValue;
                    question.C = secondValue;
                    question.aName = answerName;
                    question.bName = firstName;
                    question.cName = secondName;
                    // The right answer is stored as digits only, for example "6", and the unit is
                    // kept separately in correctUnit, so comparing with this string means
                    // comparing the number alone.
                    question.qRightAnswer = answer.ToString();
                    question.correctUnit = unit;
                    // Topic and image are set even when generation failed, so an empty-text
                    // question still passes the topic filters like any other.
                    question.qTopic = calcQuestion[row + 7];
                    question.qImage = calcQuestion[row + 8];
                    allQuestions.Add(question);
                }
            }
        }

        public static int questionNumber = 0;
        public static int roundOneQuestions = 4;
        public static double questionTime = 15;

        /// <summary>
        /// Opens the storage device selector for player one with no callback and waits on the
        /// calling thread while the request is pending. Once it completes, it sets storageDevice
        /// and returns true.
        /// </summary>
        public static bool IsStorageDeviceOK()
        {
            // The handle goes into the shared result field, so any later
            // EndShowStorageDeviceSelector call has to use this same object.
            result = Microsoft.Xna.Framework.GamerServices.Guide.BeginShowStorageDeviceSelector(PlayerIndex.One, null, null);

            // This is a busy loop with no sleep or yield, so the calling thread stays occupied
            // until the request completes.
            while (true)
            {
                if (result.IsCompleted)
                {
                    storageDevice = Microsoft.Xna.Framework.GamerServices.Guide.EndShowStorageDeviceSelector(result);
                    return true;
                }
            }
        }
        
        /// <summary>
        /// totalCorrect = Number of correct answers in the session
        /// totalPossible = Number of questions in that session
        /// grade = return value as written below
        /// </summary>
        /// <returns>0 = "G?Tâ‚¬â„¢s Won't Count" 1 = "E (Ella-Mental)", 2 = "D (Daft)", 3 = "C (Crybaby)", 4 = "B (Big Nerd)", 5 = "A (Ambitious)", 6 = "A* (Ace)", 7 = "Super-Genius");</returns>
        public static int GetGrade(int totalCorrect, int totalPossible)
        {
            // Integer arithmetic truncates toward zero. For example, 2 correct out of 3 gives 200
            // / 3 = 66. A totalPossible of 0 throws DivideByZeroException, and correct counts
            // above the possible count give percentages over 100.
            int percent = (totalCorrect * 100) / totalPossible;
            int grade = 0;

            // Each later test overwrites the earlier one, so the highest threshold passed decides
            // the grade. The comparisons are strict: 30 percent gives 0 and 31 gives 1, while 90
            // gives 6 and 91 gives 7. Example: 7 of 10 is 70 percent, which passes 60 but not 75,
            // so the grade is 5. Zero or negative percentages stay at 0.
            if (percent > 0) { grade = 0; }
            if (percent > 30) { grade = 1; }
            if (percent > 40) { grade = 2; }
            if (percent > 45) { grade = 3; }
            if (percent > 50) { grade = 4; }
            if (percent > 60) { grade = 5; }
            if (percent > 75) { grade = 6; }
            if (percent > 90) { grade = 7; }

            return grade;
        }
        /// <summary>
        /// Per-player tallies indexed by player slot 0 to 3. Each array is new int[4], so every
        /// entry starts at zero.
        /// </summary>
        public static int[] playerTotalMarks = new int[4]; 

        public static int[] playerTotalScore = new int[4]; 
        public static int[] playerQuestionScore = new int[4];
        public static int[] playerScore = new int[4];

        public static int[] playerPercent = new int[4];
        public static int[] playerGrade = new int[4];

        /// <summary>
        /// activePlayer and readyPlayer start all false, while alivePlayer starts all true. Like
        /// the arrays above, each is indexed by player slot.
        /// </summary>
        public static bool[] activePlayer = new bool[4];
        public static bool[] readyPlayer = new bool[4];
        public static bool[] alivePlayer = { true, true, true, true };

        /// <summary>
        /// Per-slot response times that start at 0.0. The type is double, so fractional values can
        /// be held.
        /// </summary>
        public static double[] playerResponseTime = new double[4];

        public static string lastCorrectAnswer = "";
        public static bool[] playerResponded = new bool[4];
        /// <summary>
        /// Each of the four slots starts with 9 in hangmanLife. featureIcon starts at -1, which is
        /// below the valid index range of the ten-entry icon arrays.
        /// </summary>
        public static int[] hangmanLife = { 9, 9, 9, 9 };
        public static int[] featureIcon = { -1, -1, -1, -1 };

        /// <summary>
        /// Fixed colours for slots 0 to 3 in order: LawnGreen, Red, CornflowerBlue, Yellow.
        /// </summary>
        public static Color[] colorOfPlayer = { Color.LawnGreen, Color.Red, Color.CornflowerBlue, Color.Yellow };

        public static Color currentBoardColor = Color.White;
        /// <summary>
        /// Starts with empty strings rather than null, so string operations on a fresh entry do not
        /// throw.
        /// </summary>
        public static string[] playerResponse = { "", "", "", "" };

        /// <summary>
        /// Four random avatar looks are created while the type initializes, one per player slot,
        /// and they differ from run to run.
        /// </summary>
        public static Microsoft.Xna.Framework.GamerServices.AvatarDescription[] avatarDescription = { AvatarDescription.CreateRandom(), AvatarDescription.CreateRandom(), AvatarDescription.CreateRandom(), AvatarDescription.CreateRandom() };
        /// <summary>
        /// Each renderer is built from the description at the same index. Static field initializers
        /// run in the order they are written, so avatarDescription must stay above this field.
        /// Moving it below would hand null descriptions to these constructors.
        /// </summary>
        public static Microsoft.Xna.Framework.GamerServices.AvatarRenderer[] avatarRenderer = { 
            new AvatarRenderer(avatarDescription[0]), 
            new AvatarRenderer(avatarDescription[1]), 
            new AvatarRenderer(avatarDescription[2]), 
            new AvatarRenderer(avatarDescription[3]) 
        };
        /// <summary>
        /// Five viewports, one more than the number of player slots. Viewport is a struct, so each
        /// starts with every field at zero.
        /// </summary>
        public static Microsoft.Xna.Framework.Graphics.Viewport[] avatarViewport = new Viewport[5] { new Viewport(), new Viewport(), new Viewport(), new Viewport(), new Viewport() };

        /// <summary>
        /// One standing animation per player slot, Stand1 to Stand4, created while the type
        /// initializes.
        /// </summary>
        public static Microsoft.Xna.Framework.GamerServices.AvatarAnimation[] avatarAnimation = {
        new AvatarAnimation(AvatarAnimationPreset.Stand1),
        new AvatarAnimation(AvatarAnimationPreset.Stand2),
        new AvatarAnimation(AvatarAnimationPreset.Stand3),
        new AvatarAnimation(AvatarAnimationPreset.Stand4)};
        
        /// <summary>
        /// Eighteen idle animations. allIdlePresets lists the same presets in the same order, so
        /// index i names the preset of the animation at index i here.
        /// </summary>
        public static Microsoft.Xna.Framework.GamerServices.AvatarAnimation[] allIdleAnimations = {
        new AvatarAnimation(AvatarAnimationPreset.Stand0),
        new AvatarAnimation(AvatarAnimationPreset.Stand1),
        new AvatarAnimation(AvatarAnimationPreset.Stand2),
        new AvatarAnimation(AvatarAnimationPreset.Stand3),
        new AvatarAnimation(AvatarAnimationPreset.Stand4),
        new AvatarAnimation(AvatarAnimationPreset.Stand5),
        new AvatarAnimation(AvatarAnimationPreset.Stand6),
        new AvatarAnimation(AvatarAnimationPreset.Stand7),
        new AvatarAnimation(AvatarAnimationPreset.FemaleIdleCheckNails),
        new AvatarAnimation(AvatarAnimationPreset.MaleIdleCheckHand),
        new AvatarAnimation(AvatarAnimationPreset.FemaleIdleFixShoe),
        new AvatarAnimation(AvatarAnimationPreset.FemaleIdleLookAround),
        new AvatarAnimation(AvatarAnimationPreset.FemaleIdleShiftWeight),
        new AvatarAnimation(AvatarAnimationPreset.FemaleYawn),
        new AvatarAnimation(AvatarAnimationPreset.MaleYawn),
        new AvatarAnimation(AvatarAnimationPreset.MaleIdleLookAround),
        new AvatarAnimation(AvatarAnimationPreset.MaleIdleShiftWeight),
        new AvatarAnimation(AvatarAnimationPreset.MaleIdleStretch)};

        /// <summary>
        /// The array exists so a preset can be looked up by the same index as allIdleAnimations.
        /// </summary>
        public static Microsoft.Xna.Framework.GamerServices.AvatarAnimationPreset[] allIdlePresets = {
        AvatarAnimationPreset.Stand0,
        AvatarAnimationPreset.Stand1,
        AvatarAnimationPreset.Stand2,
        AvatarAnimationPreset.Stand3,
        AvatarAnimationPreset.Stand4,
        AvatarAnimationPreset.Stand5,
        AvatarAnimationPreset.Stand6,
        AvatarAnimationPreset.Stand7,
        AvatarAnimationPreset.FemaleIdleCheckNails,
        AvatarAnimationPreset.MaleIdleCheckHand,
        AvatarAnimationPreset.FemaleIdleFixShoe,
        AvatarAnimationPreset.FemaleIdleLookAround,
        AvatarAnimationPreset.FemaleIdleShiftWeight,
        AvatarAnimationPreset.FemaleYawn,
        AvatarAnimationPreset.MaleYawn,
        AvatarAnimationPreset.MaleIdleLookAround,
        AvatarAnimationPreset.MaleIdleShiftWeight,
        AvatarAnimationPreset.MaleIdleStretch};

        /// <summary>
        /// Six celebratory animations, with Wave listed twice. allHappyPresets lists the same six
        /// presets in the same order.
        /// </summary>
        public static Microsoft.Xna.Framework.GamerServices.AvatarAnimation[] allHappyAnimations = {
        new AvatarAnimation(AvatarAnimationPreset.Celebrate),
        new AvatarAnimation(AvatarAnimationPreset.Wave),
        new AvatarAnimation(AvatarAnimationPreset.Clap),
        new AvatarAnimation(AvatarAnimationPreset.FemaleLaugh),
        new AvatarAnimation(AvatarAnimationPreset.MaleLaugh),
        new AvatarAnimation(AvatarAnimationPreset.Wave)};

        public static Microsoft.Xna.Framework.GamerServices.AvatarAnimationPreset[] allHappyPresets = {
        AvatarAnimationPreset.Celebrate,
        AvatarAnimationPreset.Wave,
        AvatarAnimationPreset.Clap,
        AvatarAnimationPreset.FemaleLaugh,
        AvatarAnimationPreset.MaleLaugh,
        AvatarAnimationPreset.Wave};

        /// <summary>
        /// Eight upset or surprised animations, in the same order as allSadPresets.
        /// </summary>
        public static Microsoft.Xna.Framework.GamerServices.AvatarAnimation[] allSadAnimations = {
        new AvatarAnimation(AvatarAnimationPreset.FemaleAngry),
        new AvatarAnimation(AvatarAnimationPreset.FemaleConfused),
        new AvatarAnimation(AvatarAnimationPreset.FemaleCry),
        new AvatarAnimation(AvatarAnimationPreset.FemaleShocked),
        new AvatarAnimation(AvatarAnimationPreset.MaleAngry),
        new AvatarAnimation(AvatarAnimationPreset.MaleConfused),
        new AvatarAnimation(AvatarAnimationPreset.MaleCry),
        new AvatarAnimation(AvatarAnimationPreset.MaleSurprised)};

        public static Microsoft.Xna.Framework.GamerServices.AvatarAnimationPreset[] allSadPresets = {
        AvatarAnimationPreset.FemaleAngry,
        AvatarAnimationPreset.FemaleConfused,
        AvatarAnimationPreset.FemaleCry,
        AvatarAnimationPreset.FemaleShocked,
        AvatarAnimationPreset.MaleAngry,
        AvatarAnimationPreset.MaleConfused,
        AvatarAnimationPreset.MaleCry,
        AvatarAnimationPreset.MaleSurprised};

        /// <summary>
        /// Both flags are plain values that nothing in this class reads. trialNoticeShown starts
        /// false and splashScreen starts true.
        /// </summary>
        public static bool trialNoticeShown = false;
        
        public static bool splashScreen = true;

        //UBER BLAND OPTIONS
        public static bool densityTopic = true;
        /// <summary>
        /// These ten flags, from densityTopic through wavesSoundLightTopic, drive the filters in
        /// CopyQuestionDatabase. They all start true, so every topic is included unless trial mode
        /// or a setting turns it off. If all ten are false when a copy is made, or in trial mode
        /// both pressureTopic and spaceTopic, pressureTopic is switched back on.
        /// </summary>
        public static bool electricityTopic = true;
        public static bool energyTopic = true;
        public static bool heatTopic = true;
        public static bool magnetismTopic = true;
        public static bool momentsTopic = true;
        public static bool motionTopic = true;
        public static bool pressureTopic = true;
        public static bool spaceTopic = true;
        public static bool wavesSoundLightTopic = true;

        /// <summary>
        /// Declared with no initializer, so it starts as the struct default: every bool false,
        /// every int 0 and questionTime 0.0. This differs from the static fields of the same names,
        /// such as questionTime 15.
        /// </summary>
        public static GameSettingsData gameSettings;
        /// <summary>
        /// Created with eight slots, so each array in the table has length 8 from the start.
        /// </summary>
        public static HighScoreData highScores = new HighScoreData(8);

        /// <summary>
        /// Starts as the struct default like gameSettings: false flags, zero counts and a moveTime
        /// of 0.0, unlike the static moveTime of 15.
        /// </summary>
        public static MUMGameSettingsData MUMgameSettings;
        /// <summary>
        /// Also eight slots, with names null and scores zero until something is written.
        /// </summary>
        public static MUMHighScoreData MUMhighScores = new MUMHighScoreData(8);

        public static bool gameActive = true;
        public static bool playMUM = true;
        public static int remainingRounds = 0;
        /// <summary>
        /// 3 is the last index of gameTypes, whose entry there is "Both Modes".
        /// </summary>
        public static int currentGameType = 3;
        public static bool letterMatching = true;
        public static bool themedBacks = true;
        public static int rounds = 1;
        /// <summary>
        /// Default pair count, kept separately from the pairsToFind field in MUMGameSettingsData.
        /// </summary>
        public static int pairsToFind = 6;
        public static double moveTime = 15;
        public static bool moveTimerON = true;
        public static bool navAssist = true;

        /// <summary>
        /// Fixed at 9 here, while rounds starts at 1 and remainingRounds at 0.
        /// </summary>
        public static int maxRounds = 9;

        public static bool reviseMode = false;
        public static bool faceDown = false;

        //END UBER BLAND OPTIONS

        public static int maxquestionTime = 30;

        /// <summary>
        /// Four mode labels at indices 0 to 3. Any index outside that range throws
        /// IndexOutOfRangeException.
        /// </summary>
        public static string[] gameTypes = { "Just Pairs", "Hangman Mode", "Random Mode", "Both Modes" };

        public static bool killGameplayScreen = false;

        public static string gameWonMessage = "";
        public static Color gameWonMessageColor = Color.White;

        public static string matchWonMessage = "";
        public static Color matchWonMessageColor = Color.White;

        /// <summary>
        /// Ten whole-number values and, on the next line, ten float factors, aligned column by
        /// column in the source. Each position therefore pairs one value from each array, and the
        /// count matches the ten entries of iconDescription and iconCharacter.
        /// </summary>
        public static int[] iconHangmanValue = {   1,            -1,             -2,           -5,           10,            0,       3,         3,         2,        5 };
        public static float[] iconPointFactor = { 0.1f,         -0.1f,          -0.2f,        -0.1f,        -0.1f,       0.0f,    0.2f,      0.1f,      0.1f,    -0.3f };

public static string iconExplanation1 = "These are the types of question contained in the quizzes! Select a label to find out more.";
public static string gameplayExplanation1 = "Want to improve your Physics Grades or just show how smart you are?  Well here is a Learning Quiz for Physics. The game is colour coded for the Big Button Controllers! Note: Revise Mode requires the use of RB and LB on the Normal Controller (to reveal the solution)!";
/// <summary>
/// A one-element array holding a sample pressure question; nothing in this class reads it.
/// </summary>
public static string[] testQuestion = {
		"If the pressure in a room is 100000 N/m² then how much force is exerted on an area of 0.5m²?"
						};

public static string hangmanExplanation1 = "In Hangman Mode you get the familiar Hangman character and the character gains a body part each time you get a question wrong.  The full game contains thousands of questions from topics across the Physics 'spectrum' so get busy making yourself into the next Einstein!";
/// <summary>
/// The digit strings "0" to "9", one per icon position, so a position's label is simply its own
/// index as text.
/// </summary>
public static string[] iconCharacter = { "0", "1", "2", "3", "4", "5", "6", "7", "8", "9" };
/// <summary>
/// Ten help texts for the question types. The last three entries are the literal word "Unused", so
/// only indices 0 to 6 hold real descriptions.
/// </summary>
public static string[] iconDescription1 = { 
		"Equation work is the main area where Physics grades slip!  These questions are all about picking the correct equation for the situation described.",  
		"Multiple Choice questions about the chosen topic.  Use A B X Y to select from the 4 presented options!", 
		"True False is a standard way of eliminating those errors in your fact database.  Common misconceptions get ironed out by this type of question.",
		"A Term in Physics is described and 16 possible answers are presented!  This helps to familiarise you with the spelling and definition of over 100 physics terms!",
		"A Calculation is required and each player gets control of a little keypad to enter their answer.  The answers are all simple 1 or 2 digit numbers.",
		"No point getting a calculation right if you don't know what Units the answer is measured in!  Here we ask you to chose the correct Unit for the situation described." ,
		"A Random selection from the previous options.  Momma says Physics is like a box of chocolates....",
        "Unused",
        "Unused",
        "Unused"};

public static string iconExplanation = "Sometimes when you uncover a tile you will see one of these icons is hidden under it. If you find the matching tile then you win that prize! Select a name opposite to find out its consequences.";
public static string gameplayExplanation = "Find pairs of identical images or match the picture to the letter.  The game is colour coded for the Big Button Controllers that come with a certain quiz game! Press your guide button and choose 'Select Music' on the 'Media' blade to use your own BG music!";

public static string hangmanExplanation = "In Hangman Mode you get the familiar Hangman character and the character gains a body part each time you make a mistake.  There are 16 sets of tiles in the full game (over 400 tiles in total) including a tribute to a 'Pirate Memory Game' mentioned in a Little Britain sketch!";
/// <summary>
/// Ten help texts, one per icon position, in the order smiley, sad face, bomb, poison, scissors,
/// yin-yang, cup, medal, money, chilli.
/// </summary>
public static string[] iconDescription = { 
		"The Smiley face says it all! The player who wins it gets a points boost (and a hangman boost in hangman mode)", 
		"A Sad face is obviously bad news.....well duh!... and the player who wins it gets a points loss and a hangman loss as follows", 
		"A Bomb is bad news for EVERYBODY! All players lose points and gain hangman parts as follows",
		"If a Poison pair is uncovered the player who found that pair suffers a significant setback in hangman mode and loses points paying medical bills",
		"If a Scissors pair is uncovered the player who found that pair gets their hangman noose cut but this is expensive so they have to pay some points as a bribe",
		"If a Yin-Yang pair is uncovered then all scores and hangman characters are evened-out and the remaining tiles are randomised" ,
		"If a Cup pair is uncovered then points are won and hangman reduced as follows",
		"If a Medal pair is uncovered the player who found that pair gets a points from the other players and a hangman boost",
		"If a Money pair is uncovered the player who found that pair gets a points boost and a hangman boost",
		"If a Chilli pair is uncovered the player who found that pair gets a points loss and a hangman boost"};

/// <summary>
/// Twenty-three entries: fourteen named tile sets followed by nine empty strings, so indices 14 to
/// 22 have blank names.
/// </summary>
public static string[] tilesetNames = { 
		"Symbols1",
		"Symbols2",
		"Symbols3",
		"Rep-1",
		"Bite-Me",
		"Flags",
		"Animal A-Z",
		"Trains",
		"Flight",
		"Rep-2",
		"Sea Life",
		"Hairoes",
		"Avatars",
		"Sports",
		"",
		"",
		"",
		"",
		"",
		"",
		"",
		"",
		"" 
						};

/// <summary>
/// Nineteen flags, four fewer than tilesetNames has entries, so an index of 19 or higher, valid in
/// tilesetNames, throws here. Read side by side with tilesetNames, indices 5 (Flags), 6 (Animal
/// A-Z) and 7 (Trains) are true.
/// </summary>
public static bool[] tilesetLetterMatch = { 
		false,
		false,
		false,
		false,
		false,
		true,
		true,
		true,
		false,
		false,
		false,
		false,
		false,
		false,
		true,
		false,
		false,
		false,
		false 
						};
    }
}
