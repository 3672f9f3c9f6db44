/*
 * Upgrades each profile's JSON settings in place, one schema step at a time, from version "0.5" up
 * to "0.11". The method walks Profiles once. For each profile, a chain of separate if-blocks reads
 * its "version" string, rewrites the affected parts of its resources, balancing and buildings
 * objects, and then writes the next version string. Each block re-reads the version written by the
 * block before it, so a profile at "0.5" passes through all six steps in one call, while a profile
 * at "0.9" runs only the last two. Some steps treat the profiles keyed "creative" and "vanilla"
 * differently from all the others.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace Fiery_Essential_Config_Editor_2
{
    public partial class Config
    {
        /// <summary>
        /// Takes no arguments and returns nothing; its whole effect is on the JSON held in
        /// Profiles. The steps must stay in ascending order because later steps depend on keys that
        /// earlier ones create or rename, such as BUILDING_WOODEN_GATE, balancing.migration and the
        /// per-part buildingFunction objects. A profile whose version matches none of the tested
        /// strings is left untouched. A profile already at "0.11" is skipped by every block, so
        /// calling this again after a full upgrade changes nothing.
        /// </summary>
        internal static void UpdateProfileVersion()
        {
            // Each iteration upgrades one profile and looks it up again by key for every read and
            // write. The 0.9 step adds buildingFunctions through Profiles[profileName] and reads
            // it back through profile.Value, so those two expressions must refer to the same
            // profile object.
            foreach (var profile in Profiles)
            {
                // The key is the only thing the special cases look at. Only the names "creative"
                // and "vanilla" are ever compared, and every other name takes the default path in
                // each step.
                string profileName = profile.Key;
                // Step 0.5 to 0.6 moves the DEER resource entry to a new BOAR key. The value is
                // attached under BOAR before DEER is removed, so its settings carry over under the
                // new name. JObject.Add throws ArgumentException when the key is already present,
                // so this step expects a profile that has no BOAR resource yet.
                if ((string)Profiles[profileName]["version"] == "0.5")
                {
                    ((JObject)Profiles[profileName]["resources"]).Add("BOAR", Profiles[profileName]["resources"]["DEER"]);
                    ((JObject)Profiles[profileName]["resources"]).Remove("DEER");

                    // Writing the new version here is what lets the next if-block pick this
                    // profile up in the same pass. Without it, a 0.5 profile would stop after this
                    // one step and need another call for each further step.
                    Profiles[profileName]["version"] = "0.6";
                }
                // Step 0.6 to 0.7 is the largest step and has two phases. First, every profile
                // gets the same structural additions, filled with neutral placeholder values: zero
                // GOLD costs, a NEWCOMER requirement with Quantity 0, and manualUnlock false. Then
                // the creative/non-creative branch near the end sets the new migration flags and,
                // for non-creative profiles only, overwrites those placeholders with real
                // requirements and prices. Because the first phase runs before the second, every
                // path the overrides write into already exists when they run.
                if ((string)Profiles[profileName]["version"] == "0.6")
                {
                    // Becomes balancing.migration.immigrationWave as the array [2, 4]. Below,
                    // balancing.migration is created and balancing.minHappiness is moved into it,
                    // added there first and then removed from balancing. Four resources are added
                    // with GOLD buy prices: CHEESE 8, MEAL 100, MILK 0 and BARREL 8; MEAL alone is
                    // hidden from the toolbar. BUILDING_WELL_UNEXPOSED and
                    // BUILDING_WOODEN_GATE_UNEXPOSED are renamed by add-then-remove.
                    // BUILDING_ROAD_SIGN and BUILDING_HUNTERS_HUT each gain one zero-cost part.
                    // Six new buildings get one zero-cost part each, and MONUMENT_TAVERN is added
                    // with no parts.
                    JArray immigrationWaves = new JArray(new JToken[] { 2, 4 });

                    ((JObject)(Profiles[profileName]["balancing"])).Add("migration", new JObject());
                    ((JObject)(Profiles[profileName]["balancing"]["migration"]))
                        .Add("immigrationWave", immigrationWaves);
                    ((JObject)(Profiles[profileName]["balancing"]["migration"]))
                        .Add("minHappiness", Profiles[profileName]["balancing"]["minHappiness"]);
                    
                    ((JObject)(Profiles[profileName]["balancing"])).Remove("minHappiness");

                    ((JObject)Profiles[profileName]["resources"]).Add("CHEESE",
                        new JObject{
                            {
                                "displayInToolbar",
                                true
                            },
                            {
                                "buyPrice",
                                new JObject{
                                    {
                                        "Resource","GOLD"
                                    },
                                    {
                                        "Quantity",8
                                    }
                                }
                            }
                        }
                    );
                    ((JObject)Profiles[profileName]["resources"]).Add("MEAL",
                        new JObject {
                            {
                                "displayInToolbar",
                                false
                            },
                            {
                                "buyPrice",
                                new JObject{
                                    {
                                        "Resource","GOLD"
                                    },
                                    {
                                        "Quantity",100
                                    }
                                }
                            }
                        }
                    );
                    ((JObject)Profiles[profileName]["resources"]).Add("MILK",
                        new JObject {
                            {
                                "displayInToolbar",
                                true
                            },
                            {
                                "buyPrice",
                                new JObject{
                                    {
                                        "Resource","GOLD"
                                    },
                                    {
                                        "Quantity",0
                                    }
                                }
                            }
                        }
                    );
                    ((JObject)Profiles[profileName]["resources"]).Add("BARREL",
                        new JObject {
                            {
                                "displayInToolbar",
                                true
                            },
                            {
                                "buyPrice",
                                new JObject{
                                    {
                                        "Resource","GOLD"
                                    },
                                    {
                                        "Quantity",8
                                    }
                                }
                            }
                        }
                    );

                    //renaming a building
                    ((JObject)Profiles[profileName]["buildings"]).Add("BUILDING_WELL",
                        Profiles[profileName]["buildings"]["BUILDING_WELL_UNEXPOSED"]
                    );
                    ((JObject)Profiles[profileName]["buildings"]).Remove("BUILDING_WELL_UNEXPOSED");
                    //doing this with another building now
                    ((JObject)Profiles[profileName]["buildings"]).Add("BUILDING_WOODEN_GATE",
                        Profiles[profileName]["buildings"]["BUILDING_WOODEN_GATE_UNEXPOSED"]
                    );
                    ((JObject)Profiles[profileName]["buildings"]).Remove("BUILDING_WOODEN_GATE_UNEXPOSED");

                    //adding new buildings
                    ((JObject)Profiles[profileName]["buildings"]["BUILDING_ROAD_SIGN"])
                        .Add("buildingParts", new JObject {
                            {
                                "BUILDING_PART_ROAD_SIGN", new JObject
                                {
                                    {
                                        "maintenance", new JArray
                                        {
                                            new JObject
                                            {
                                                {"Resource","GOLD"},
                                                {"Quantity",0}
                                            }
                                        }
                                    },
                                    {
                                        "upfront", new JArray
                                        {
                                            new JObject
                                            {
                                                {"Resource","GOLD"},
                                                {"Quantity",0}
                                            }
                                        }
                                    },
                                    {
                                        "buildingCost", new JArray
                                        {
                                            new JObject
                                            {
                                                {"Resource","GOLD"},
                                                {"Quantity",0}
                                            }
                                        }
                                    }
                                }
                            }
                        });
                    ((JObject)Profiles[profileName]["buildings"]).Add("BUILDING_CHEESE_MAKER",
                        new JObject {
                            {
                                "requirement",new JObject{
                                    { "Status","NEWCOMER" },
                                    { "Quantity",0 }
                                }
                            },
                            { "manualUnlock", false },
                            {
                                "buildingParts",new JObject {
                                    { 
                                        "BUILDING_PART_CHEESE_MAKER",new JObject{
                                            {
                                                "maintenance",new JArray
                                                {
                                                    new JObject
                                                    {
                                                        {"Resource","GOLD"},
                                                        {"Quantity",0}
                                                    }
                                                }
                                            },
                                            {
                                                "upfront",new JArray
                                                {
                                                    new JObject
                                                    {
                                                        {"Resource","GOLD"},
                                                        {"Quantity",0}
                                                    }
                                                }
                                            },
                                            {
                                                "buildingCost",new JArray
                                                {
                                                    new JObject
                                                    {
                                                        {"Resource","GOLD"},
                                                        {"Quantity",0}
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    );
                    ((JObject)Profiles[profileName]["buildings"]).Add("BUILDING_COOPERAGE",
                        new JObject {
                            {
                                "requirement",new JObject{
                                    { "Status","NEWCOMER" },
                                    { "Quantity",0 }
                                }
                            },
                            { "manualUnlock", false },
                            {
                                "buildingParts",new JObject {
                                    {
                                        "BUILDING_PART_COOPERAGE",new JObject{
                                            {
                                                "maintenance",new JArray
                                                {
                                                    new JObject
                                                    {
                                                        {"Resource","GOLD"},
                                                        {"Quantity",0}
                                                    }
                                                }
                                            },
                                            {
                                                "upfront",new JArray
                                                {
                                                    new JObject
                                                    {
                                                        {"Resource","GOLD"},
                                                        {"Quantity",0}
                                                    }
                                                }
                                            },
                                            {
                                                "buildingCost",new JArray
                                                {
                                                    new JObject
                                                    {
                                                        {"Resource","GOLD"},
                                                        {"Quantity",0}
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    );
                    ((JObject)Profiles[profileName]["buildings"]).Add("BUILDING_DAIRY_FARM",
                        new JObject {
                            {
                                "requirement",new JObject{
                                    { "Status","NEWCOMER" },
                                    { "Quantity",0 }
                                }
                            },
                            { "manualUnlock", false },
                            {
                                "buildingParts",new JObject {
                                    {
                                        "BUILDING_PART_DAIRY_FARM",new JObject{
                                            {"maintenance", new JArray { new JObject { {"Resource","GOLD"},{"Quantity",0} } } },
                                            {"upfront", new JArray { new JObject { {"Resource","GOLD"},{"Quantity",0} } } },
                                            {"buildingCost", new JArray { new JObject { {"Resource","GOLD"},{"Quantity",0} } } }
                                        }
                                    }
                                }
                            }
                        }
                    );
                    ((JObject)Profiles[profileName]["buildings"]).Add("BUILDING_GRANARY",
                        new JObject {
                            {
                                "requirement",new JObject{
                                    { "Status","NEWCOMER" },
                                    { "Quantity",0 }
                                }
                            },
                            { "manualUnlock", false },
                            {
                                "buildingParts",new JObject {
                                    {
                                        "BUILDING_PART_GRANARY",new JObject{
                                            {"maintenance", new JArray { new JObject { {"Resource","GOLD"},{"Quantity",0} } } },
                                            {"upfront", new JArray { new JObject { {"Resource","GOLD"},{"Quantity",0} } } },
                                            {"buildingCost", new JArray { new JObject { {"Resource","GOLD"},{"Quantity",0} } } }
                                        }
                                    }
                                }
                            }
                        }
                    );
                    ((JObject)Profiles[profileName]["buildings"]).Add("BUILDING_PLANT_ARCH",
                        new JObject {
                            {
                                "requirement",new JObject{
                                    { "Status","NEWCOMER" },
                                    { "Quantity",0 }
                                }
                            },
                            { "manualUnlock", false },
                            {
                                "buildingParts",new JObject {
                                    {
                                        "BUILDING_PART_PLANT_ARCH",new JObject{
                                            {"maintenance", new JArray { new JObject { {"Resource","GOLD"},{"Quantity",0} } } },
                                            {"upfront", new JArray { new JObject { {"Resource","GOLD"},{"Quantity",0} } } },
                                            {"buildingCost", new JArray { new JObject { {"Resource","GOLD"},{"Quantity",0} } } }
                                        }
                                    }
                                }
                            }
                        }
                    );
                    ((JObject)Profiles[profileName]["buildings"]["BUILDING_HUNTERS_HUT"]).Add("buildingParts",
                        new JObject
                        {
                            {
                                "BUILDING_PART_HUNTERS_HUT",new JObject{
                                    {"maintenance", new JArray { new JObject { {"Resource","GOLD"},{"Quantity",0} } } },
                                    {"upfront", new JArray { new JObject { {"Resource","GOLD"},{"Quantity",0} } } },
                                    {"buildingCost", new JArray { new JObject { {"Resource","GOLD"},{"Quantity",0} } } }
                                }
                            }
                        }
                    );

                    ((JObject)Profiles[profileName]["buildings"]).Add("BUILDING_WEAPONSMITH",
                        new JObject {
                            {
                                "requirement",new JObject{
                                    { "Status","NEWCOMER" },
                                    { "Quantity",0 }
                                }
                            },
                            { "manualUnlock", false },
                            {
                                "buildingParts",new JObject {
                                    {
                                        "BUILDING_PART_WEAPONSMITH",new JObject{
                                            {"maintenance", new JArray { new JObject { {"Resource","GOLD"},{"Quantity",0} } } },
                                            {"upfront", new JArray { new JObject { {"Resource","GOLD"},{"Quantity",0} } } },
                                            {"buildingCost", new JArray { new JObject { {"Resource","GOLD"},{"Quantity",0} } } }
                                        }
                                    }
                                }
                            }
                        }
                    );
                    ((JObject)Profiles[profileName]["buildings"]).Add("MONUMENT_TAVERN",
                        new JObject {
                            {
                                "requirement",new JObject{
                                    { "Status","NEWCOMER" },
                                    { "Quantity",0 }
                                }
                            },
                            { "manualUnlock", false }
                        }
                    );

                    // Both branches add noHapDebuffs and noImmigrationFactors to the migration
                    // object created above, so every profile leaving this step has both flags. The
                    // creative profile gets true for both and keeps every placeholder cost and
                    // requirement from above. Every other profile gets false for both and then has
                    // the placeholders replaced with the values that follow.
                    if (profile.Key == "creative")
                    {
                        ((JObject)Profiles[profileName]["balancing"]["migration"])
                            .Add("noHapDebuffs", true);
                        ((JObject)Profiles[profileName]["balancing"]["migration"])
                            .Add("noImmigrationFactors", true);
                    }
                    else
                    {
                        ((JObject)Profiles[profileName]["balancing"]["migration"])
                            .Add("noHapDebuffs", false);
                        ((JObject)Profiles[profileName]["balancing"]["migration"])
                            .Add("noImmigrationFactors", false);

                        // This write works only because BUILDING_WOODEN_GATE_UNEXPOSED was renamed
                        // to BUILDING_WOODEN_GATE earlier in this step; the old key no longer
                        // exists. Assigning through the indexer replaces the whole requirement
                        // object, here with Status SERF and Quantity 1.
                        Profiles[profileName]["buildings"]["BUILDING_WOODEN_GATE"]["requirement"] =
                           new JObject
                           {
                               {"Status","SERF"},
                               {"Quantity", 1}
                           };

                        // The cheese maker's placeholder requirement of NEWCOMER with 0 becomes
                        // COMMONER with Quantity 1. This path and the three cost paths below
                        // resolve only because BUILDING_CHEESE_MAKER and its
                        // BUILDING_PART_CHEESE_MAKER were created earlier in this step.
                        Profiles[profileName]["buildings"]["BUILDING_CHEESE_MAKER"]["requirement"] = new JObject
                                    {
                                        {"Status","COMMONER"},
                                        {"Quantity", 1}
                                    };
                        // Each of the three cost arrays is replaced as a whole with a new JArray
                        // rather than edited, so the single zero-GOLD placeholder entry is
                        // dropped. The upfront price becomes one entry of 300 GOLD.
                        Profiles[profileName]["buildings"]["BUILDING_CHEESE_MAKER"]["buildingParts"]["BUILDING_PART_CHEESE_MAKER"]["upfront"]=
                            new JArray {
                                new JObject
                                {
                                    {"Resource","GOLD"},
                                    {"Quantity",300}
                                }
                            };
                        // Maintenance becomes a single entry of 5 GOLD, replacing the zero-GOLD
                        // placeholder.
                        Profiles[profileName]["buildings"]["BUILDING_CHEESE_MAKER"]["buildingParts"]["BUILDING_PART_CHEESE_MAKER"]["maintenance"]=
                            new JArray {
                                new JObject
                                {
                                    {"Resource","GOLD"},
                                    {"Quantity",5}
                                }
                            };
                        // The construction cost becomes a three-entry list: 15 PLANK, 10
                        // POLISHED_STONE and 10 TOOL. A JArray keeps its items in the order
                        // written, so this order is what gets saved.
                        Profiles[profileName]["buildings"]["BUILDING_CHEESE_MAKER"]["buildingParts"]["BUILDING_PART_CHEESE_MAKER"]["buildingCost"] =
                            new JArray {
                                    new JObject{
                                        {"Resource", "PLANK"},
                                        {"Quantity", 15}
                                    },
                                    new JObject{
                                        {"Resource", "POLISHED_STONE"},
                                        {"Quantity", 10}
                                    },
                                    new JObject{
                                        {"Resource", "TOOL"},
                                        {"Quantity", 10}
                                    }
                            };

                        // The cooperage needs Status COMMONER with Quantity 20. That is a higher
                        // threshold than the Quantity 1 set for the cheese maker and the dairy
                        // farm, and the only one in this step above 6.
                        Profiles[profileName]["buildings"]["BUILDING_COOPERAGE"]["requirement"] = new JObject
                                    {
                                        {"Status","COMMONER"},
                                        {"Quantity", 20}
                                    };
                        // 300 GOLD upfront, the same as the cheese maker.
                        Profiles[profileName]["buildings"]["BUILDING_COOPERAGE"]["buildingParts"]["BUILDING_PART_COOPERAGE"]["upfront"] =
                            new JArray {
                                new JObject
                                {
                                    {"Resource","GOLD"},
                                    {"Quantity",300}
                                }
                            };
                        // 10 GOLD maintenance, double the cheese maker's 5.
                        Profiles[profileName]["buildings"]["BUILDING_COOPERAGE"]["buildingParts"]["BUILDING_PART_COOPERAGE"]["maintenance"] =
                            new JArray {
                                new JObject
                                {
                                    {"Resource","GOLD"},
                                    {"Quantity",10}
                                }
                            };
                        // 30 PLANK, 10 POLISHED_STONE and 10 TOOL. This differs from the cheese
                        // maker's construction cost only in the plank amount, 30 against 15.
                        Profiles[profileName]["buildings"]["BUILDING_COOPERAGE"]["buildingParts"]["BUILDING_PART_COOPERAGE"]["buildingCost"] =
                            new JArray {
                                    new JObject{
                                        {"Resource", "PLANK"},
                                        {"Quantity", 30}
                                    },
                                    new JObject{
                                        {"Resource", "POLISHED_STONE"},
                                        {"Quantity", 10}
                                    },
                                    new JObject{
                                        {"Resource", "TOOL"},
                                        {"Quantity", 10}
                                    }
                            };

                        // The literal 01 is ordinary decimal 1, because C# has no octal integer
                        // literals. The dairy farm therefore needs COMMONER with Quantity 1, the
                        // same as the cheese maker.
                        Profiles[profileName]["buildings"]["BUILDING_DAIRY_FARM"]["requirement"] = new JObject
                                    {
                                        {"Status","COMMONER"},
                                        {"Quantity", 01}
                                    };
                        // 150 GOLD upfront, half the cheese maker's and cooperage's 300.
                        Profiles[profileName]["buildings"]["BUILDING_DAIRY_FARM"]["buildingParts"]["BUILDING_PART_DAIRY_FARM"]["upfront"] =
                            new JArray {
                                new JObject
                                {
                                    {"Resource","GOLD"},
                                    {"Quantity",150}
                                }
                            };
                        // 5 GOLD maintenance.
                        Profiles[profileName]["buildings"]["BUILDING_DAIRY_FARM"]["buildingParts"]["BUILDING_PART_DAIRY_FARM"]["maintenance"] =
                            new JArray {
                                new JObject
                                {
                                    {"Resource","GOLD"},
                                    {"Quantity",5}
                                }
                            };
                        // Two entries, 35 PLANK and 15 TOOL. Unlike the cheese maker and
                        // cooperage, the dairy farm's construction cost has no POLISHED_STONE
                        // entry.
                        Profiles[profileName]["buildings"]["BUILDING_DAIRY_FARM"]["buildingParts"]["BUILDING_PART_DAIRY_FARM"]["buildingCost"] =
                            new JArray {
                                    new JObject{
                                        {"Resource", "PLANK"},
                                        {"Quantity", 35}
                                    },
                                    new JObject{
                                        {"Resource", "TOOL"},
                                        {"Quantity", 15}
                                    }
                            };

                        // The granary's requirement is rewritten with the same NEWCOMER and 0
                        // values it got as a placeholder, so its unlock condition does not change.
                        // Only its three prices below differ from the placeholder.
                        Profiles[profileName]["buildings"]["BUILDING_GRANARY"]["requirement"] = new JObject
                                    {
                                        {"Status","NEWCOMER"},
                                        {"Quantity", 0}
                                    };
                        // 50 GOLD upfront.
                        Profiles[profileName]["buildings"]["BUILDING_GRANARY"]["buildingParts"]["BUILDING_PART_GRANARY"]["upfront"]=
                            new JArray {
                                new JObject
                                {
                                    {"Resource","GOLD"},
                                    {"Quantity",50}
                                }
                            };
                        // 5 GOLD maintenance.
                        Profiles[profileName]["buildings"]["BUILDING_GRANARY"]["buildingParts"]["BUILDING_PART_GRANARY"]["maintenance"]=
                            new JArray {
                                new JObject
                                {
                                    {"Resource","GOLD"},
                                    {"Quantity",5}
                                }
                            };
                        // The granary is built from 15 WOOD and 5 STONE. The cheese maker,
                        // cooperage and dairy farm use PLANK and POLISHED_STONE instead.
                        Profiles[profileName]["buildings"]["BUILDING_GRANARY"]["buildingParts"]["BUILDING_PART_GRANARY"]["buildingCost"] =
                            new JArray {
                                    new JObject{
                                        {"Resource", "WOOD"},
                                        {"Quantity", 15}
                                    },
                                    new JObject{
                                        {"Resource", "STONE"},
                                        {"Quantity", 5}
                                    }
                            };

                        // The plant arch needs COMMONER with Quantity 6 here. The 0.8 to 0.9 step
                        // later writes these same two values into the existing requirement object
                        // for every profile, creative included.
                        Profiles[profileName]["buildings"]["BUILDING_PLANT_ARCH"]["requirement"] = new JObject
                                    {
                                        {"Status","COMMONER"},
                                        {"Quantity", 6}
                                    };
                        // 20 GOLD upfront, the lowest non-zero upfront price set in this step.
                        Profiles[profileName]["buildings"]["BUILDING_PLANT_ARCH"]["buildingParts"]["BUILDING_PART_PLANT_ARCH"]["upfront"] =
                            new JArray {
                                new JObject
                                {
                                    {"Resource","GOLD"},
                                    {"Quantity",20}
                                }
                            };
                        // Maintenance is written out explicitly as 0 GOLD, the same amount the
                        // placeholder already held.
                        Profiles[profileName]["buildings"]["BUILDING_PLANT_ARCH"]["buildingParts"]["BUILDING_PART_PLANT_ARCH"]["maintenance"] =
                            new JArray {
                                new JObject
                                {
                                    {"Resource","GOLD"},
                                    {"Quantity",0}
                                }
                            };
                        // One entry of 0 WOOD replaces the placeholder's 0 GOLD, so the resource
                        // named in the cost changes while the amount stays zero.
                        Profiles[profileName]["buildings"]["BUILDING_PLANT_ARCH"]["buildingParts"]["BUILDING_PART_PLANT_ARCH"]["buildingCost"] =
                            new JArray {
                                new JObject
                                {
                                    {"Resource","WOOD"},
                                    {"Quantity",0}
                                }
                            };

                        // The hunters hut existed before this step and only gained its part
                        // earlier in this step. Its requirement is not touched here, only its
                        // three prices, starting with 50 GOLD upfront.
                        Profiles[profileName]["buildings"]["BUILDING_HUNTERS_HUT"]["buildingParts"]["BUILDING_PART_HUNTERS_HUT"]["upfront"] =
                            new JArray {
                                new JObject
                                {
                                    {"Resource","GOLD"},
                                    {"Quantity",50}
                                }
                            };
                        // 5 GOLD maintenance.
                        Profiles[profileName]["buildings"]["BUILDING_HUNTERS_HUT"]["buildingParts"]["BUILDING_PART_HUNTERS_HUT"]["maintenance"] =
                            new JArray {
                                new JObject
                                {
                                    {"Resource","GOLD"},
                                    {"Quantity",5}
                                }
                            };
                        // 10 WOOD and 5 TOOL to build.
                        Profiles[profileName]["buildings"]["BUILDING_HUNTERS_HUT"]["buildingParts"]["BUILDING_PART_HUNTERS_HUT"]["buildingCost"] =
                            new JArray {
                                    new JObject{
                                        {"Resource", "WOOD"},
                                        {"Quantity", 10}
                                    },
                                    new JObject{
                                        {"Resource", "TOOL"},
                                        {"Quantity", 5}
                                    }
                            };

                        // The road sign gets only a new construction cost of 2 WOOD. Its upfront
                        // and maintenance arrays keep the zero-GOLD placeholders from earlier in
                        // this step, and its requirement is not touched.
                        Profiles[profileName]["buildings"]["BUILDING_ROAD_SIGN"]["buildingParts"]["BUILDING_PART_ROAD_SIGN"]["buildingCost"] =
                            new JArray {
                                    new JObject{
                                        {"Resource", "WOOD"},
                                        {"Quantity", 2}
                                    }
                            };

                        // The weaponsmith is switched to manualUnlock true, while its requirement
                        // stays at the NEWCOMER and 0 placeholder set earlier in this step.
                        Profiles[profileName]["buildings"]["BUILDING_WEAPONSMITH"]["manualUnlock"] = true;
                        // 500 GOLD upfront, the highest upfront price written in this step; the
                        // others are 300, 300, 150, 50, 20 and 50.
                        Profiles[profileName]["buildings"]["BUILDING_WEAPONSMITH"]["buildingParts"]["BUILDING_PART_WEAPONSMITH"]["upfront"]
                            = new JArray {
                                new JObject
                                {
                                    {"Resource","GOLD"},
                                    {"Quantity",500}
                                }
                            };
                        // 10 GOLD maintenance.
                        Profiles[profileName]["buildings"]["BUILDING_WEAPONSMITH"]["buildingParts"]["BUILDING_PART_WEAPONSMITH"]["maintenance"]
                            = new JArray {
                                new JObject
                                {
                                    {"Resource","GOLD"},
                                    {"Quantity",10}
                                }
                            };
                        // 50 PLANK, 20 TOOL and 20 POLISHED_STONE. This is the largest plank
                        // amount in any cost set by this step.
                        Profiles[profileName]["buildings"]["BUILDING_WEAPONSMITH"]["buildingParts"]["BUILDING_PART_WEAPONSMITH"]["buildingCost"] =
                            new JArray {
                                    new JObject{
                                        {"Resource", "PLANK"},
                                        {"Quantity", 50}
                                    },
                                    new JObject{
                                        {"Resource", "TOOL"},
                                        {"Quantity", 20}
                                    },
                                    new JObject{
                                        {"Resource", "POLISHED_STONE"},
                                        {"Quantity", 20}
                                    }
                            };

                        // MONUMENT_TAVERN has no buildingParts, so manualUnlock is the only value
                        // changed for it here. The later steps that loop over building parts pass
                        // it by.
                        Profiles[profileName]["buildings"]["MONUMENT_TAVERN"]["manualUnlock"] = true;
                    }
                    // Reached by both the creative and the non-creative branch, so every profile
                    // that entered this step leaves it at 0.7 and falls into the next block.
                    Profiles[profileName]["version"] = "0.7";
                }
                //from 0.7 to 0.8 buildingParts gain splendor parameter
                if ((string)Profiles[profileName]["version"] == "0.7")
                {
                    // Visits every building, including those renamed or added in the 0.6 step.
                    // Adding a property below changes only a part's own object, not the buildings
                    // collection being enumerated, so the enumeration continues normally.
                    foreach (JProperty building in Profiles[profileName]["buildings"])
                    {
                        // Buildings without a buildingParts key, such as MONUMENT_TAVERN as
                        // created in the 0.6 step, are skipped. The cast requires each building
                        // value to be a JSON object.
                        if (((JObject)Profiles[profileName]["buildings"][building.Name]).ContainsKey("buildingParts") == true)
                        {
                            // Each JProperty here is one named part of the current building, for
                            // example BUILDING_PART_GRANARY under BUILDING_GRANARY.
                            foreach (JProperty buildingPart in Profiles[profileName]["buildings"][building.Name]["buildingParts"])
                            {
                                // An error on one part is shown to the user and the loop moves on
                                // to the next part, so one failing part does not stop the upgrade
                                // of the rest of this profile or of later profiles.
                                try
                                {
                                    // The cast assumes each part's value is a JSON object, as
                                    // every part created by the 0.6 step is.
                                    JObject partObject = (JObject)buildingPart.Value;
                                    // Splendor starts at 0 for each of kingdom, clergy and labour.
                                    // JObject.Add throws ArgumentException when the part already
                                    // has a splendor key, which the second handler below catches.
                                    partObject.Add("splendor",
                                    new JObject
                                    {
                                        {"kingdom",0 },
                                        {"clergy",0 },
                                        {"labour",0}
                                    });
                                }
                                catch (JsonException e)
                                {
                                    // Shows the exception text in a modal box and then returns to
                                    // the loop, so this call blocks until the user closes the box.
                                    MessageBox.Show(e.Message);
                                }
                                catch (ArgumentException ex)
                                {
                                    // Same handling for ArgumentException, which includes a
                                    // duplicate splendor key on the part.
                                    MessageBox.Show(ex.Message);
                                }
                            }
                        }
                    }
                    // Set whether or not any Add above failed. A profile whose parts reported
                    // errors still leaves this step marked 0.8 and is not revisited by this step
                    // on a later call.
                    Profiles[profileName]["version"] = "0.8";
                }
                //from 0.8 to 0.9 building parts gain the building function parameter
                if ((string)Profiles[profileName]["version"] == "0.8")
                {
                    // Same walk as the previous step: every building, then each named part,
                    // skipping buildings that have no buildingParts key.
                    foreach (JProperty building in Profiles[profileName]["buildings"])
                    {
                        if (((JObject)Profiles[profileName]["buildings"][building.Name]).ContainsKey("buildingParts") == true)
                        {
                            foreach (JProperty buildingPart in Profiles[profileName]["buildings"][building.Name]["buildingParts"])
                            {
                                // Collects every underscore-separated segment of the part name
                                // after the first two, each with a leading "_". The result is
                                // appended to the activeFunction prefix below.
                                string cutoffName = "";
                                // Splits on underscore only. Empty segments from doubled
                                // underscores are kept and count as positions.
                                string[] nameParts = buildingPart.Name.Split("_".ToCharArray());
                                // Counts segments from zero, so only positions 2 and higher are
                                // copied.
                                int i = 0;
                                foreach (string s in nameParts)
                                {
                                    // Worked example: "BUILDING_PART_CHEESE_MAKER" splits into
                                    // BUILDING, PART, CHEESE and MAKER. The segments at positions
                                    // 2 and 3 are kept, giving "_CHEESE_MAKER" and an
                                    // activeFunction of
                                    // "FE_BUILDING_FUNCTION_ASSIGNABLE_CHEESE_MAKER". A name with
                                    // two or fewer segments leaves cutoffName empty and yields
                                    // just "FE_BUILDING_FUNCTION_ASSIGNABLE".
                                    if (i > 1)
                                        cutoffName = cutoffName + "_" + s;
                                    // Incremented for every segment, including the skipped ones,
                                    // so the position test above stays aligned with the split
                                    // array.
                                    i++;
                                }
                                ((JObject)buildingPart.Value).Add(
                                    "buildingFunction",
                                    new JObject
                                    {
                                        { "activeFunction","FE_BUILDING_FUNCTION_ASSIGNABLE"+cutoffName },
                                        {
                                            "functionList",new JObject{
                                                {"BUILDING_FUNCTION_BAKERY",true},
                                                {"BUILDING_FUNCTION_BEEKEEPING",true},
                                                {"BUILDING_FUNCTION_BERRY_TABLE",true},
                                                {"BUILDING_FUNCTION_BLACKSMITH",true},
                                                {"BUILDING_FUNCTION_CHEESE_MAKER",true},
                                                {"BUILDING_FUNCTION_COAL_HUT",true},
                                                {"BUILDING_FUNCTION_COOPERAGE",true},
                                                {"BUILDING_FUNCTION_FORESTER",true},
                                                {"BUILDING_FUNCTION_HERBS_GARDEN",true},
                                                {"BUILDING_FUNCTION_HUNTERS_HUT",true},
                                                {"BUILDING_FUNCTION_IRON_MINE",true},
                                                {"BUILDING_FUNCTION_IRON_SMELTER",true},
                                                {"BUILDING_FUNCTION_SAWMILL",true},
                                                {"BUILDING_FUNCTION_STONECUTTER_CAMP",true},
                                                {"BUILDING_FUNCTION_STONEMASON_HUT",true},
                                                {"BUILDING_FUNCTION_TAILOR_WORKSHOP",true},
                                                {"BUILDING_FUNCTION_WEAPONSMITH",true},
                                                {"BUILDING_FUNCTION_WEAVER_HUT",true},
                                                {"BUILDING_FUNCTION_WINDMILL",true},
                                                {"BUILDING_FUNCTION_WINERY",true},
                                                {"BUILDING_FUNCTION_WOODCUTTER",true},
                                                {"BUILDING_FUNCTION_BAILIFF_OFFICE",true},
                                                {"BUILDING_FUNCTION_VINEYARD",true},
                                                {"BUILDING_FUNCTION_WHEAT_FARM",true},
                                                {"BUILDING_FUNCTION_FISHING_HUT",true},
                                                {"BUILDING_FUNCTION_GREAT_HALL",true},
                                                {"BUILDING_FUNCTION_KITCHEN",true},
                                                {"BUILDING_FUNCTION_DAIRY_FARM",true},
                                                {"BUILDING_FUNCTION_SHEEP_FARM",true},
                                                {"BUILDING_FUNCTION_FOOD_MARKET",true},
                                                {"BUILDING_FUNCTION_GOODS_MARKET",true},
                                                {"BUILDING_FUNCTION_LUXURY_MARKET",true},
                                                {"BUILDING_FUNCTION_PUBLIC_LOUNGE",true},
                                                {"BUILDING_FUNCTION_PUBLIC_LOUNGE_ROOM",true},
                                                {"BUILDING_FUNCTION_WELL",true},
                                                {"BUILDING_FUNCTION_TAX_OFFICE",true},
                                                {"BUILDING_FUNCTION_WOODEN_KEEP",true},
                                                {"BUILDING_FUNCTION_TREASURY",true},
                                                {"BUILDING_FUNCTION_GRANARY",true},
                                                {"BUILDING_FUNCTION_WAREHOUSE",true}
                                            }
                                        }
                                    }
                                );
                                // After the fixed list, one entry is appended for each resource
                                // the profile has at this moment, named
                                // FE_BUILDING_FUNCTION_INFINITE_ plus the resource key. For
                                // example, the CHEESE resource added in the 0.6 step yields
                                // FE_BUILDING_FUNCTION_INFINITE_CHEESE. Resources added to the
                                // profile after this upgrade do not appear in these per-part
                                // lists.
                                foreach (JProperty resource in Profiles[profileName]["resources"])
                                {
                                    ((JObject)buildingPart.Value["buildingFunction"]["functionList"]).Add("FE_BUILDING_FUNCTION_INFINITE_" + resource.Name, true);
                                }
                            }
                        }
                    }
                    // Only the vanilla profile gets concrete functions: each assignment below
                    // replaces the derived ASSIGNABLE name with a BUILDING_FUNCTION_ value, and
                    // all other profiles keep the derived names. Every building and part named
                    // below must exist in the vanilla profile, because indexing a missing key
                    // yields null and the next index on it would throw.
                    if (profileName == "vanilla")
                    {
                        // Most assignments follow the pattern BUILDING_X to BUILDING_FUNCTION_X.
                        // The few that do not match by name are noted where they occur.
                        Profiles[profileName]["buildings"]["BUILDING_BAKERY"]["buildingParts"]["BUILDING_PART_BAKERY"]["buildingFunction"]["activeFunction"] =
                            "BUILDING_FUNCTION_BAKERY";
                        Profiles[profileName]["buildings"]["BUILDING_BLACKSMITH"]["buildingParts"]["BUILDING_PART_BLACKSMITH"]["buildingFunction"]["activeFunction"] =
                            "BUILDING_FUNCTION_BLACKSMITH";
                        // The cheese maker, cooperage and dairy farm paths here exist only because
                        // the 0.6 step created those buildings and their parts, as it did for the
                        // granary and weaponsmith further down.
                        Profiles[profileName]["buildings"]["BUILDING_CHEESE_MAKER"]["buildingParts"]["BUILDING_PART_CHEESE_MAKER"]["buildingFunction"]["activeFunction"] =
                            "BUILDING_FUNCTION_CHEESE_MAKER";
                        Profiles[profileName]["buildings"]["BUILDING_COAL_HUT"]["buildingParts"]["BUILDING_PART_COAL_HUT"]["buildingFunction"]["activeFunction"] =
                            "BUILDING_FUNCTION_COAL_HUT";
                        Profiles[profileName]["buildings"]["BUILDING_COOPERAGE"]["buildingParts"]["BUILDING_PART_COOPERAGE"]["buildingFunction"]["activeFunction"] =
                            "BUILDING_FUNCTION_COOPERAGE";
                        Profiles[profileName]["buildings"]["BUILDING_DAIRY_FARM"]["buildingParts"]["BUILDING_PART_DAIRY_FARM"]["buildingFunction"]["activeFunction"] =
                            "BUILDING_FUNCTION_DAIRY_FARM";
                        Profiles[profileName]["buildings"]["BUILDING_FISHING_HUT"]["buildingParts"]["BUILDING_PART_FISHING_HUT"]["buildingFunction"]["activeFunction"] =
                            "BUILDING_FUNCTION_FISHING_HUT";
                        Profiles[profileName]["buildings"]["BUILDING_FORESTER"]["buildingParts"]["BUILDING_PART_FORESTER"]["buildingFunction"]["activeFunction"] =
                            "BUILDING_FUNCTION_FORESTER";
                        // This pairing does not follow from the names: the gathering camp's part
                        // is given the berry table function.
                        Profiles[profileName]["buildings"]["BUILDING_GATHERING_CAMP"]["buildingParts"]["BUILDING_PART_GATHERING_CAMP"]["buildingFunction"]["activeFunction"] =
                            "BUILDING_FUNCTION_BERRY_TABLE";
                        Profiles[profileName]["buildings"]["BUILDING_GRANARY"]["buildingParts"]["BUILDING_PART_GRANARY"]["buildingFunction"]["activeFunction"] =
                            "BUILDING_FUNCTION_GRANARY";
                        Profiles[profileName]["buildings"]["BUILDING_HUNTERS_HUT"]["buildingParts"]["BUILDING_PART_HUNTERS_HUT"]["buildingFunction"]["activeFunction"] =
                            "BUILDING_FUNCTION_HUNTERS_HUT";
                        Profiles[profileName]["buildings"]["BUILDING_IRON_MINE"]["buildingParts"]["BUILDING_PART_IRON_MINE"]["buildingFunction"]["activeFunction"] =
                            "BUILDING_FUNCTION_IRON_MINE";
                        Profiles[profileName]["buildings"]["BUILDING_IRON_SMELTER"]["buildingParts"]["BUILDING_PART_IRON_SMELTER"]["buildingFunction"]["activeFunction"] =
                            "BUILDING_FUNCTION_IRON_SMELTER";
                        // MONUMENT_MARKET has three parts, and each one gets a different market
                        // function: food here, then goods and luxury below.
                        Profiles[profileName]["buildings"]["MONUMENT_MARKET"]["buildingParts"]["BUILDING_PART_MARKET_FOOD_STALL"]["buildingFunction"]["activeFunction"] =
                            "BUILDING_FUNCTION_FOOD_MARKET";
                        Profiles[profileName]["buildings"]["MONUMENT_MARKET"]["buildingParts"]["BUILDING_PART_MARKET_GOODS_STALL"]["buildingFunction"]["activeFunction"] =
                            "BUILDING_FUNCTION_GOODS_MARKET";
                        Profiles[profileName]["buildings"]["MONUMENT_MARKET"]["buildingParts"]["BUILDING_PART_MARKET_LUXURY_STALL"]["buildingFunction"]["activeFunction"] =
                            "BUILDING_FUNCTION_LUXURY_MARKET";
                        Profiles[profileName]["buildings"]["BUILDING_SAWMILL"]["buildingParts"]["BUILDING_PART_SAWMILL"]["buildingFunction"]["activeFunction"] =
                            "BUILDING_FUNCTION_SAWMILL";
                        Profiles[profileName]["buildings"]["BUILDING_SHEEP_FARM"]["buildingParts"]["BUILDING_PART_SHEEP_FARM"]["buildingFunction"]["activeFunction"] =
                            "BUILDING_FUNCTION_SHEEP_FARM";
                        Profiles[profileName]["buildings"]["BUILDING_STONECUTTER_CAMP"]["buildingParts"]["BUILDING_PART_STONECUTTER_CAMP"]["buildingFunction"]["activeFunction"] =
                            "BUILDING_FUNCTION_STONECUTTER_CAMP";
                        Profiles[profileName]["buildings"]["BUILDING_TAILOR_WORKSHOP"]["buildingParts"]["BUILDING_PART_TAILOR_WORKSHOP"]["buildingFunction"]["activeFunction"] =
                            "BUILDING_FUNCTION_TAILOR_WORKSHOP";
                        // The part under BUILDING_STONEMASON_HUT is keyed BUILDING_PART_STONEMASON
                        // without the HUT suffix, so the path must use that exact part key.
                        Profiles[profileName]["buildings"]["BUILDING_STONEMASON_HUT"]["buildingParts"]["BUILDING_PART_STONEMASON"]["buildingFunction"]["activeFunction"] =
                            "BUILDING_FUNCTION_STONEMASON_HUT";
                        Profiles[profileName]["buildings"]["BUILDING_VINEYARD"]["buildingParts"]["BUILDING_PART_VINEYARD"]["buildingFunction"]["activeFunction"] =
                            "BUILDING_FUNCTION_VINEYARD";
                        Profiles[profileName]["buildings"]["BUILDING_WAREHOUSE"]["buildingParts"]["BUILDING_PART_WAREHOUSE"]["buildingFunction"]["activeFunction"] =
                            "BUILDING_FUNCTION_WAREHOUSE";
                        Profiles[profileName]["buildings"]["BUILDING_WEAPONSMITH"]["buildingParts"]["BUILDING_PART_WEAPONSMITH"]["buildingFunction"]["activeFunction"] =
                            "BUILDING_FUNCTION_WEAPONSMITH";
                        Profiles[profileName]["buildings"]["BUILDING_WEAVER_HUT"]["buildingParts"]["BUILDING_PART_WEAVER_HUT"]["buildingFunction"]["activeFunction"] =
                            "BUILDING_FUNCTION_WEAVER_HUT";
                        // BUILDING_WELL is present only because of the rename in the 0.6 step.
                        Profiles[profileName]["buildings"]["BUILDING_WELL"]["buildingParts"]["BUILDING_PART_WELL"]["buildingFunction"]["activeFunction"] =
                            "BUILDING_FUNCTION_WELL";
                        Profiles[profileName]["buildings"]["BUILDING_WHEAT_FARM"]["buildingParts"]["BUILDING_PART_WHEAT_FARM"]["buildingFunction"]["activeFunction"] =
                            "BUILDING_FUNCTION_WHEAT_FARM";
                        Profiles[profileName]["buildings"]["BUILDING_WINDMILL"]["buildingParts"]["BUILDING_PART_WINDMILL"]["buildingFunction"]["activeFunction"] =
                            "BUILDING_FUNCTION_WINDMILL";
                        // The woodcutter camp maps to BUILDING_FUNCTION_WOODCUTTER, without the
                        // CAMP suffix.
                        Profiles[profileName]["buildings"]["BUILDING_WOODCUTTER_CAMP"]["buildingParts"]["BUILDING_PART_WOODCUTTER_CAMP"]["buildingFunction"]["activeFunction"] =
                            "BUILDING_FUNCTION_WOODCUTTER";
                    }

                    ((JObject)Profiles[profileName]["buildings"]["BUILDING_HOUSE_LVL1_UNEXPOSED"]["buildingParts"]["BUILDING_PART_HOUSE_LVL1"])
                        .Remove("buildingFunction");

                    // By this point the house level-one part has had the buildingFunction added to
                    // it above removed again, so it has none. The 0.9 step checks for
                    // buildingFunction before adding to it, which is how that part is passed by
                    // there.
                    Profiles[profileName]["version"] = "0.9";

                    // Runs for every profile, creative included. After this step the plant arch
                    // requirement is COMMONER everywhere, even though the 0.6 step left the
                    // creative profile at NEWCOMER. The requirement object must already exist,
                    // since this writes into it rather than replacing it.
                    Profiles[profileName]["buildings"]["BUILDING_PLANT_ARCH"]["requirement"]["Status"] = "COMMONER";
                    // Quantity 6 matches the value the non-creative branch of the 0.6 step already
                    // wrote, so for those profiles these two lines leave the requirement
                    // unchanged.
                    Profiles[profileName]["buildings"]["BUILDING_PLANT_ARCH"]["requirement"]["Quantity"] = 6;
                }
                //from 0.9 to 0.10 building parts get a global list param instead of having to add one to every part
                if ((string)Profiles[profileName]["version"] == "0.9")
                {
                    // Walks the buildings once more, this time reaching each building's object
                    // through building.Value instead of looking it up again by name.
                    foreach (JProperty building in Profiles[profileName]["buildings"])
                    {
                        // A building with no buildingParts key gives null here and is skipped,
                        // like the ContainsKey checks in the earlier steps.
                        if ((JObject)((JObject)building.Value)["buildingParts"] != null)
                        {
                            // Each named part of the current building.
                            foreach (JProperty buildingPart in ((JObject)building.Value)["buildingParts"])
                            {
                                // Parts without a buildingFunction, such as
                                // BUILDING_PART_HOUSE_LVL1 after the previous step removed it, are
                                // skipped. Every other part gets useGlobalList set to true. The
                                // per-part functionList built in the 0.8 step is kept alongside
                                // it.
                                if (((JObject)buildingPart.Value)["buildingFunction"] != null)
                                    ((JObject)((JObject)buildingPart.Value)["buildingFunction"]).Add(
                                        "useGlobalList", true);
                            }
                        }
                    }
                    // Adds a profile-level buildingFunctions.functionList holding the same fixed
                    // function names, all true, that each part received in the 0.8 step.
                    // JObject.Add throws when buildingFunctions already exists, so this step
                    // expects a profile that has none.
                    Profiles[profileName].Add("buildingFunctions", new JObject
                    {
                        {
                            "functionList",new JObject{
                                {"BUILDING_FUNCTION_BAKERY",true},
                                {"BUILDING_FUNCTION_BEEKEEPING",true},
                                {"BUILDING_FUNCTION_BERRY_TABLE",true},
                                {"BUILDING_FUNCTION_BLACKSMITH",true},
                                {"BUILDING_FUNCTION_CHEESE_MAKER",true},
                                {"BUILDING_FUNCTION_COAL_HUT",true},
                                {"BUILDING_FUNCTION_COOPERAGE",true},
                                {"BUILDING_FUNCTION_FORESTER",true},
                                {"BUILDING_FUNCTION_HERBS_GARDEN",true},
                                {"BUILDING_FUNCTION_HUNTERS_HUT",true},
                                {"BUILDING_FUNCTION_IRON_MINE",true},
                                {"BUILDING_FUNCTION_IRON_SMELTER",true},
                                {"BUILDING_FUNCTION_SAWMILL",true},
                                {"BUILDING_FUNCTION_STONECUTTER_CAMP",true},
                                {"BUILDING_FUNCTION_STONEMASON_HUT",true},
                                {"BUILDING_FUNCTION_TAILOR_WORKSHOP",true},
                                {"BUILDING_FUNCTION_WEAPONSMITH",true},
                                {"BUILDING_FUNCTION_WEAVER_HUT",true},
                                {"BUILDING_FUNCTION_WINDMILL",true},
                                {"BUILDING_FUNCTION_WINERY",true},
                                {"BUILDING_FUNCTION_WOODCUTTER",true},
                                {"BUILDING_FUNCTION_BAILIFF_OFFICE",true},
                                {"BUILDING_FUNCTION_VINEYARD",true},
                                {"BUILDING_FUNCTION_WHEAT_FARM",true},
                                {"BUILDING_FUNCTION_FISHING_HUT",true},
                                {"BUILDING_FUNCTION_GREAT_HALL",true},
                                {"BUILDING_FUNCTION_KITCHEN",true},
                                {"BUILDING_FUNCTION_DAIRY_FARM",true},
                                {"BUILDING_FUNCTION_SHEEP_FARM",true},
                                {"BUILDING_FUNCTION_FOOD_MARKET",true},
                                {"BUILDING_FUNCTION_GOODS_MARKET",true},
                                {"BUILDING_FUNCTION_LUXURY_MARKET",true},
                                {"BUILDING_FUNCTION_PUBLIC_LOUNGE",true},
                                {"BUILDING_FUNCTION_PUBLIC_LOUNGE_ROOM",true},
                                {"BUILDING_FUNCTION_WELL",true},
                                {"BUILDING_FUNCTION_TAX_OFFICE",true},
                                {"BUILDING_FUNCTION_WOODEN_KEEP",true},
                                {"BUILDING_FUNCTION_TREASURY",true},
                                {"BUILDING_FUNCTION_GRANARY",true},
                                {"BUILDING_FUNCTION_WAREHOUSE",true}
                            }
                        }
                    });
                    // Appends the per-resource FE_BUILDING_FUNCTION_INFINITE_ entries to the
                    // profile-level list, just as the 0.8 step did per part. It reads the list
                    // back through profile.Value, which holds the object that was just added
                    // through Profiles[profileName].
                    foreach (JProperty resource in Profiles[profileName]["resources"])
                    {
                        ((JObject)profile.Value["buildingFunctions"]["functionList"])
                            .Add("FE_BUILDING_FUNCTION_INFINITE_" + resource.Name, true);
                    }
                    // Written through profile.Value, the same profile object the checks read
                    // through Profiles[profileName], so the 0.10 block below sees the new value in
                    // this pass.
                    profile.Value["version"] = "0.10";
                }
                //from 0.10 to 0.11 removal for believed redundant part and replacement with building parameter for free houses
                if ((string)Profiles[profileName]["version"] == "0.10")
                {
                    ((JObject)Profiles[profileName]["buildings"]["BUILDING_HOUSE_LVL1_UNEXPOSED"]).Remove("buildingParts");
                    ((JObject)Profiles[profileName]["buildings"]["BUILDING_HOUSE_LVL1_UNEXPOSED"])
                        .Add("freeHouses", true);
                    // The lines above remove the whole buildingParts object of
                    // BUILDING_HOUSE_LVL1_UNEXPOSED and add freeHouses as true for every profile.
                    // This test then narrows it: only the profile named "creative" keeps true.
                    if (profileName != "creative")
                    {
                        // Overwrites the freeHouses value added just above, so every profile
                        // except creative ends this step with false.
                        Profiles[profileName]["buildings"]["BUILDING_HOUSE_LVL1_UNEXPOSED"]["freeHouses"] = false;
                    }
                    // The final version. No block tests for "0.11", so a profile stops here and
                    // every later call passes it by unchanged.
                    profile.Value["version"] = "0.11";
                }
            }
        }
    }
}
