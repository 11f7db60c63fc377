/*
 * Holds an ordered list of PCB layers, copper and dielectric, together with a running total
 * thickness. The total is capped by a maximum set in the constructor. Adding, changing and
 * inserting layers each keep the total in step and refuse a change that would pass the cap. The
 * insert and remove operations rename layers by index parity: copper "L" names at even indexes and
 * dielectric "D" names at odd ones. CalculateCf walks the layers from the top, building up each
 * layer's distance from the Hall sensor, and averages PCBData interpolations weighted by copper
 * weight. The list can also be saved to and loaded from CSV and copied into a DataGridView.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.IO;

namespace MelmeDor
{
    public class StackUp
    {
        /// <summary>
        /// Layer is a struct, so reading it from the list gives a copy. Edits must be written back
        /// through the indexer, as ChangeLayer and the renaming loops do.
        /// </summary>
        struct Layer
        {
            public string type;
            public double thickness;
            public int weight;
            public bool used;
            public string name;
        }

        public double trace_width { get; set; }
        public double notch_length { get; set; }
        public double notch_width { get; set; }
        public double notch_angle { get; set; }
        /// <summary>
        /// Base distance from the Hall sensor to the first layer. The value is public and static,
        /// so changing it affects every StackUp.
        /// </summary>
        public static double Halltolayer1 = 640;	//micrometers

        List<Layer> stackup;
        double totalThickness;
        double max_totalThickness;

        /// <summary>
        /// The accessors index the list directly, so an out-of-range layer number throws.
        /// </summary>
        public int GetWeight(int layerNumber)
        {
            return stackup[layerNumber].weight;
        }
        public double GetThickness(int layerNumber)
        {
            return stackup[layerNumber].thickness;
        }
        public double GetTotalThickness()
        {
            return totalThickness;
        }
        public int GetLayerCount()
        {
            return stackup.Count;
        }
        public StackUp(double pTraceWidth, double pNotchLength, 
            double pNotchWidth, double pNotchAngle, double maxThickness)
        {
            stackup = new List<Layer>();
            trace_width = pTraceWidth;
            notch_length = pNotchLength;
            notch_width = pNotchWidth;
            notch_angle = pNotchAngle;
            totalThickness = 0;
            max_totalThickness = maxThickness;
        }

        //AddLayer adds a layer of the given type and name where:
        //for "Copper" the thickness follows from the weight,
        //for "Dielectric" the given thickness is used (rounded),
        //and pUsed is true if the layer is used by the calculations.
        //Returns false if the layer would exceed the maximum thickness
        public bool AddLayer(string pType, string pName, int pWeight,
               double pThickness, bool pUsed)
        {
            double thickness = 0;
            int weight = 0;

            // Copper thickness comes from the weight times oz2um, and pThickness is ignored.
            // Dielectric keeps weight 0 and rounds pThickness with Math.Round's default to-even
            // rule, so 34.5 becomes 34. Any other type is added with zero thickness and zero
            // weight.
            if (pType == "Copper")
            {
                thickness = pWeight * PCBCalculatorForm.oz2um;
                weight = pWeight;
            }
            if (pType == "Dielectric") thickness = Math.Round(pThickness);

            // The cap is inclusive, so a stackup whose total exactly equals the maximum is
            // accepted.
            if (totalThickness + thickness <= max_totalThickness)
            {
                totalThickness += thickness;
                stackup.Add(new Layer{type = pType, 
                    name = pName, 
                    weight = weight, 
                    thickness = thickness, 
                    used = pUsed});
                return true;
            }
            else
            {
                return false;
            }
        }

        public bool ChangeLayer(int layerNumber, int pWeight, double pThickness, bool pUsed)
        {
            Layer l = stackup[layerNumber];

            // The new thickness is taken directly from pThickness and rounded, even for copper, so
            // the caller must pass the copper thickness that matches pWeight. When the cap would
            // be passed, the layer is left unchanged.
            if (totalThickness - l.thickness + Math.Round(pThickness) <= max_totalThickness)
            {
                totalThickness += -l.thickness + Math.Round(pThickness);
                l.weight = pWeight;
                l.thickness = Math.Round(pThickness);
                l.used = pUsed;

                stackup[layerNumber] = l;
                return true;
            }
            else
            {
                return false;
            }
        }

        //A function that calls the Interpolation function 
        //for each used layer and adds up their results
        public double CalculateCf(PCBData pPCB, 
            double pcbThicknessTolerance, double hallToLayerOffset)
        {
            // Returns NaN when the rounded total thickness times the tolerance factor exceeds the
            // room below the maximum CAG. For example, 1600 µm at 1.1 gives 1760, which is
            // compared with GetMaxCAG() minus (640 + offset).
            if (Math.Round(totalThickness * pcbThicknessTolerance) > 
                pPCB.GetMaxCAG() - (Halltolayer1 + hallToLayerOffset)) 
            {
                return Double.NaN;
            }

            // totalCopper is the summed weight of the used layers only. With no used layers the
            // result is 0. With used layers that all weigh 0, the division below is 0/0 and gives
            // NaN.
            int totalCopper = 0;
            foreach (Layer l in stackup)
            {
                if (l.used) totalCopper += l.weight;
            }

            double newHallToLayer = Halltolayer1 + hallToLayerOffset;
            double interpolation = 0;
            for (int i = 0; i < stackup.Count(); i++)
            {
                if (stackup[i].used)
                {
                    double tempInter = pPCB.GetInterpolatedValue(
                        stackup[i].weight, notch_angle, notch_length,
                        notch_width, trace_width, newHallToLayer);
                    
                    // This makes a weighted average: used weights 1 and 2 with results a and b
                    // give (a·1 + b·2)/3.
                    interpolation += (tempInter * stackup[i].weight) / totalCopper;
                }
                // The distance grows after every layer, used or not. Each layer is therefore
                // evaluated at the distance to its top: layer 0 at 640+offset, layer 1 at
                // 640+offset+t0·tolerance.
                newHallToLayer += stackup[i].thickness * pcbThicknessTolerance;
            }

            return interpolation;
        }

        public void DeleteStackup()
        {
            if (stackup != null) stackup.Clear();
            totalThickness = 0;
        }

        /// <summary>
        /// Writes a header line and then one comma-separated line per layer. Numbers and booleans
        /// use current-culture ToString, which ImportStackup parses back with current-culture
        /// Convert.
        /// </summary>
        public void ExportStackup(string filename)
        {
            using (StreamWriter file = new StreamWriter(filename))
            {
                file.WriteLine("Type,Name,Weight,Thickness,Used");
                foreach (Layer l in stackup)
                {
                    file.WriteLine(
                        string.Format("{0},{1},{2},{3},{4}",
                        l.type, l.name, l.weight.ToString(), 
                        l.thickness.ToString(), l.used.ToString()));
                }
            }
        }

        /// <summary>
        /// Replaces the current list, skips the header line and sends each row through AddLayer.
        /// Copper thickness is therefore recomputed from the weight, and the file's thickness
        /// column is used only for dielectric. AddLayer's false result is ignored, so a row that
        /// would pass the cap is left out and reading continues.
        /// </summary>
        public void ImportStackup(string filename)
        {
            stackup = new List<Layer>();
            totalThickness = 0;
            using (StreamReader file = new StreamReader(filename))
            {
                string line = file.ReadLine();
                while (!file.EndOfStream)
                {
                    line = file.ReadLine();
                    string[] data = line.Split(',');
                    AddLayer(
                        data[0], 
                        data[1], 
                        Convert.ToInt32(data[2]),
                        Convert.ToDouble(data[3]),
                        Convert.ToBoolean(data[4]));
                }
            }
        }

        /// <summary>
        /// Appends rows without clearing the grid. The column order is type, name, weight,
        /// thickness and the used flag as "True"/"False", matching what Export.ToPDF reads.
        /// </summary>
        public void FillGrid(DataGridView pGridView)
        {
            foreach (Layer l in stackup)
            {
                string weightString = String.Format("{0:0}", l.weight);
                string thicknessString = String.Format("{0:0}", l.thickness);

                pGridView.Rows.Add(
                    l.type,
                    l.name,
                    weightString,
                    thicknessString,
                    l.used.ToString());
            }
        }

        //removes the 4 layers(2 dielectric and 2 pads) whose first index is 
        //given as input. Also renames the rest of the layers appropriately
        public bool Remove4Layers(int firstlayernum) 
        {
            // Removing at the same index four times takes out the layers at firstlayernum through
            // firstlayernum+3. Fewer than four layers from that index makes RemoveAt throw partway
            // through.
            if (stackup == null) return false;
            for (int i = 0; i < 4; i++)
            {
                totalThickness -= stackup[firstlayernum].thickness;
                stackup.RemoveAt(firstlayernum);
            }


            // Layers that shifted down are renamed by their new index: i=4 becomes L3 and i=5
            // becomes D3.
            for (int i = firstlayernum; i < stackup.Count(); i++)
            {
                Layer l = stackup[i];
                if (i % 2 == 0)
                {
                    l.name = "L" + Convert.ToString((i / 2) + 1);
                }
                else
                {
                    l.name = "D" + Convert.ToString((i / 2) + 1);
                }
                stackup[i] = l;
            }

            return true;
        }

        //inserts 4 layers(2 dielectric and 2 pads) after the layer whose
        //index in the stackup is given as input. Also renames the rest of 
        //the layers appropriately
        public bool Insert4Layers(int position, 
            int copperWeight, double dielectricThickness) 
        {
            if (stackup == null) return false;
            // The count limit allows at most 2·MAX_layers−1 layers after the insert, which is
            // MAX_layers copper layers plus one fewer dielectric layer.
            if (stackup.Count() > ((PCBCalculatorForm.MAX_layers - 2) * 2) - 1) return false;
            // This check adds the dielectric thickness unrounded and does not round it as AddLayer
            // does.
            if (totalThickness + (2 * ((copperWeight * PCBCalculatorForm.oz2um) + dielectricThickness)) > max_totalThickness)
            {
                return false;
            }

            Layer l;
            // The new layers take indexes position through position+3, with copper at even indexes
            // and dielectric at odd ones. For example, position 2 gives L2, D2, L3, D3. Copper
            // placed at index 0 is marked unused; every other new copper layer is marked used.
            for (int i = position; i < position + 4; i++)
            {
                if (i % 2 == 0)
                {
                    l = new Layer
                    {
                        type = "Copper",
                        name = "L" + Convert.ToString((i / 2) + 1),
                        weight = copperWeight,
                        thickness = copperWeight * PCBCalculatorForm.oz2um,
                        used = i != 0
                    };
                }
                else
                {
                    l = new Layer
                    {
                        type = "Dielectric",
                        name = "D" + Convert.ToString((i / 2) + 1),
                        weight = 0,
                        thickness = dielectricThickness,
                        used = false
                    };
                }
                stackup.Insert(i, l);
            }

            totalThickness += 2 * ((copperWeight * PCBCalculatorForm.oz2um) + dielectricThickness);

            // Layers pushed down by four places are renamed to match their new indexes.
            for (int i = position + 4; i < stackup.Count(); i++)
            {
                Layer l1 = stackup[i];
                if (i % 2 == 0)
                {
                    l1.name = "L" + Convert.ToString((i / 2) + 1);
                }
                else
                {
                    l1.name = "D" + Convert.ToString((i / 2) + 1);
                }
                stackup[i] = l1;
            }

            return true;
        }
    }
}
