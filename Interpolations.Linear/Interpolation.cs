/*
 * Estimates a value between the grid points of a 3- to 6-dimensional array of doubles by repeated
 * linear interpolation. Each public entry point starts a recursive private helper at the array's
 * rank. At each level the helper splits one axis, in order from index 0 upward, into its floor and
 * ceiling grid positions. It then recurses on both, so the leaf level reads 2^rank array cells.
 * The results are blended back pairwise through Interpolate1D.
 */
using System;

namespace Interpolations.Linear
{
    public class Interpolation
    {
        /// <summary>
        /// Blends two values by weight d: d=0 gives c0 and d=1 gives c1. For example, c0=10, c1=20,
        /// d=0.25 gives 7.5+5=12.5. A d outside 0..1 extrapolates rather than clamps.
        /// </summary>
        public static double Interpolate1D(double c0, double c1, double d)
        {
            return ((c0 * (1.0 - d)) + (c1 * d));
        }
        /// <summary>
        /// coord needs one entry per axis, with no more entries than the rank, or CopyTo throws.
        /// Entries must be non-negative and inside the array bounds, since the ceiling is used as
        /// an index.
        /// </summary>
        public static double Interpolate3D(double[,,] inputData, double[] coord)
        {
            return interpolate3D(inputData, coord, 3);
        }

        /// <summary>
        /// dim counts the axes still to split, so 3-dim is the axis handled at this level. Example:
        /// coord (1.25, 2, 0.5) splits x into 1 and 2 with d=0.25, then y into 2 and 2 with d=0,
        /// then z into 0 and 1 with d=0.5.
        /// </summary>
        static double interpolate3D(double[,,] inputData, double[] coord, int dim)
        {
            // Two copies are made so the lower and upper corners can differ on this axis while
            // sharing the rest of coord. Axes already split stay integral, and axes not yet split
            // keep their fractions.
            double[] coord_0 = new double[3];
            coord.CopyTo(coord_0, 0);
            coord_0[(3 - dim)] = Math.Truncate(coord_0[(3 - dim)]);

            double[] coord_1 = new double[3];
            coord.CopyTo(coord_1, 0);
            coord_1[(3 - dim)] = Math.Ceiling(coord_1[(3 - dim)]);
            // For an integral coordinate, Truncate and Ceiling are equal, so d is 0 and both
            // branches read the same cell.
            var d = (coord[(3 - dim)] - coord_0[(3 - dim)]);

            // At the last axis every coordinate in both copies is already a whole number, so
            // Convert.ToInt32 is used only as an index conversion and does no rounding.
            if (dim == 1)
            {
                int c0x = Convert.ToInt32(coord_0[0]);
                int c0y = Convert.ToInt32(coord_0[1]);
                int c0z = Convert.ToInt32(coord_0[2]);
                int c1x = Convert.ToInt32(coord_1[0]);
                int c1y = Convert.ToInt32(coord_1[1]);
                int c1z = Convert.ToInt32(coord_1[2]);

                return Interpolate1D(inputData[c0x, c0y, c0z], inputData[c1x, c1y, c1z], d);
            }
            else
            {
                // Each level doubles the calls, so the 3D case reaches 8 cell reads.
                return Interpolate1D(interpolate3D(inputData, coord_0, (dim - 1)), interpolate3D(inputData, coord_1, (dim - 1)), d);
            }
        }

        /// <summary>
        /// Same preconditions as Interpolate3D, with coord holding four entries.
        /// </summary>
        public static double Interpolate4D(double[, , ,] inputData, double[] coord)
        {
            return interpolate4D(inputData, coord, 4);
        }

        /// <summary>
        /// Same splitting scheme as interpolate3D over four axes, reaching 16 cell reads.
        /// </summary>
        static double interpolate4D(double[, , ,] inputData, double[] coord, int dim)
        {
            double[] coord_0 = new double[4];
            coord.CopyTo(coord_0, 0);
            coord_0[(4 - dim)] = Math.Truncate(coord_0[(4 - dim)]);

            double[] coord_1 = new double[4];
            coord.CopyTo(coord_1, 0);
            coord_1[(4 - dim)] = Math.Ceiling(coord_1[(4 - dim)]);
            var d = (coord[(4 - dim)] - coord_0[(4 - dim)]);

            if (dim == 1)
            {
                int c0x = Convert.ToInt32(coord_0[0]);
                int c0y = Convert.ToInt32(coord_0[1]);
                int c0z = Convert.ToInt32(coord_0[2]);
                int c0w = Convert.ToInt32(coord_0[3]);
                int c1x = Convert.ToInt32(coord_1[0]);
                int c1y = Convert.ToInt32(coord_1[1]);
                int c1z = Convert.ToInt32(coord_1[2]);
                int c1w = Convert.ToInt32(coord_1[3]);

                return Interpolate1D(inputData[c0x, c0y, c0z, c0w], inputData[c1x, c1y, c1z, c1w], d);
            }
            else
            {
                return Interpolate1D(interpolate4D(inputData, coord_0, (dim - 1)), interpolate4D(inputData, coord_1, (dim - 1)), d);
            }
        }

        /// <summary>
        /// Same preconditions, with coord holding five entries.
        /// </summary>
        public static double Interpolate5D(double[, , , ,] inputData, double[] coord)
        {
            return interpolate5D(inputData, coord, 5);
        }

        /// <summary>
        /// Splits five axes in index order and reaches 32 cell reads at dim 1.
        /// </summary>
        static double interpolate5D(double[, , , ,] inputData, double[] coord, int dim)
        {
            double[] coord_0 = new double[5];
            coord.CopyTo(coord_0, 0);
            coord_0[(5 - dim)] = Math.Truncate(coord_0[(5 - dim)]);

            double[] coord_1 = new double[5];
            coord.CopyTo(coord_1, 0);
            coord_1[(5 - dim)] = Math.Ceiling(coord_1[(5 - dim)]);
            var d = (coord[(5 - dim)] - coord_0[(5 - dim)]);

            if (dim == 1)
            {
                int c0x = Convert.ToInt32(coord_0[0]);
                int c0y = Convert.ToInt32(coord_0[1]);
                int c0z = Convert.ToInt32(coord_0[2]);
                int c0w = Convert.ToInt32(coord_0[3]);
                int c0m = Convert.ToInt32(coord_0[4]);
                int c1x = Convert.ToInt32(coord_1[0]);
                int c1y = Convert.ToInt32(coord_1[1]);
                int c1z = Convert.ToInt32(coord_1[2]);
                int c1w = Convert.ToInt32(coord_1[3]);
                int c1m = Convert.ToInt32(coord_1[4]);

                return Interpolate1D(inputData[c0x, c0y, c0z, c0w, c0m], inputData[c1x, c1y, c1z, c1w, c1m], d);
            }
            else
            {
                return Interpolate1D(interpolate5D(inputData, coord_0, (dim - 1)), interpolate5D(inputData, coord_1, (dim - 1)), d);
            }
        }

        /// <summary>
        /// Same preconditions, with coord holding six entries.
        /// </summary>
        public static double Interpolate6D(double[, , , , ,] inputData, double[] coord)
        {
            return interpolate6D(inputData, coord, 6);
        }

        /// <summary>
        /// Splits six axes in index order, recursing until dim reaches 1.
        /// </summary>
        static double interpolate6D(double[, , , , ,] inputData, double[] coord, int dim)
        {
            double[] coord_0 = new double[6];
            coord.CopyTo(coord_0, 0);
            coord_0[(6 - dim)] = Math.Truncate(coord_0[(6 - dim)]);

            double[] coord_1 = new double[6];
            coord.CopyTo(coord_1, 0);
            coord_1[(6 - dim)] = Math.Ceiling(coord_1[(6 - dim)]);
            var d = (coord[(6 - dim)] - coord_0[(6 - dim)]);

            if (dim == 1)
            {
                int c0x = Convert.ToInt32(coord_0[0]);
                int c0y = Convert.ToInt32(coord_0[1]);
                int c0z = Convert.ToInt32(coord_0[2]);
                int c0w = Convert.ToInt32(coord_0[3]);
                int c0m = Convert.ToInt32(coord_0[4]);
                int c0n = Convert.ToInt32(coord_0[5]);
                int c1x = Convert.ToInt32(coord_1[0]);
                int c1y = Convert.ToInt32(coord_1[1]);
                int c1z = Convert.ToInt32(coord_1[2]);
                int c1w = Convert.ToInt32(coord_1[3]);
                int c1m = Convert.ToInt32(coord_1[4]);
                int c1n = Convert.ToInt32(coord_1[5]);

                return Interpolate1D(inputData[c0x, c0y, c0z, c0w, c0m, c0n], inputData[c0x, c1y, c1z, c1w, c1m, c1n], d);
            }
            else
            {
                return Interpolate1D(interpolate6D(inputData, coord_0, (dim - 1)), interpolate6D(inputData, coord_1, (dim - 1)), d);
            }
        }
    }
}
