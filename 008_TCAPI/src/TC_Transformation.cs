/*
 * Represents a 4x4 affine transform as a double array in the row-vector convention. A point
 * (x,y,z,1) is multiplied from the left, the translation sits in row 3, and A*B applies A first
 * and then B. Most constructors start from the identity and then overwrite only the entries for
 * translation or scale; rotation about a point replaces the whole array. Conversion from and to
 * the ZENVANIX Matrix transposes the entries. Inversion divides the adjugate by a determinant,
 * which is found by cofactor expansion over recursively built minors.
 */
using System;

using ZENVANIX;

namespace TC_API
{
    public class TC_Transformation
    {
        double [,] elements;

        public TC_Transformation()
        {
            initIdentity();
        }

        // Important for sketchup conversions
        public TC_Transformation(Matrix m) : this()
        {
            // Entry (i,j) is read from the Matrix at (j,i), so the matrix is transposed on the way
            // in; fillTcMatrix transposes it back on the way out.
            for(int i = 0; i < num_rows; i++)
            {
                for(int j = 0; j < num_cols; j++)
                {
                    this[i,j] = m.GetEntry(j, i);
                }
            }
        }

        public TC_Transformation(TC_Vector3d translate_pt) : this()
        {
            initByVector(translate_pt);
        }

        public TC_Transformation(double scale) : this()
        {
            initByScale(scale,scale,scale);
        }

        public TC_Transformation(double xscale, double yscale, double zscale) : this()
        {
            initByScale(xscale,yscale,zscale);
        }

        public TC_Transformation(TC_Vector3d pt, 
                                 TC_Vector3d axis, 
                                 double angleRadians)
        {
            // This constructor does not chain to this(). It needs no identity first, because
            // initByPtAxisAngle replaces elements with a new array.
            initByPtAxisAngle(pt, axis, angleRadians);
        }
                                        

        void initIdentity()
        {
            elements = new double[4,4];

            for(int i = 0; i < num_rows; i++)
            {
                for( int j = 0; j < num_cols; j++)
                {
                    if( i == j)
                    {
                        elements[i,j] = 1.0;
                    }
                    else 
                    {
                        elements[i,j] = 0.0;
                    }
                }
            }
        }
        public void initByVector(TC_Vector3d translate_pt)
        {
            // Sets only the first three entries of row 3 and leaves the rest alone. On a fresh
            // identity this gives a pure translation; on any other matrix it only replaces the
            // translation.
            elements[3,0] = translate_pt.x;
            elements[3,1] = translate_pt.y;
            elements[3,2] = translate_pt.z;
        }
        // Initializes transformation matrix by X, Y, Z scales
        public void initByScale(double xscale, double yscale, double zscale)
        {
            // Writes only the diagonal and leaves the other entries as they are, so a pure scale
            // needs the identity start that the constructors give.
            elements[0,0] = xscale;
            elements[1,1] = yscale;
            elements[2,2] = zscale;
        }

        public void initByPtAxisAngle(TC_Vector3d pt, 
                                      TC_Vector3d axis, 
                                      double angleRadians)
        {
            // With row vectors the product applies left to right: move pt to the origin, rotate,
            // then move back. Example: pt (1,0,0), axis (0,0,1) and angle π/2 send (2,0,0) to
            // (1,0,0), then to (0,1,0), then to (1,1,0).
            TC_Vector3d neg_pt = pt*-1.0;
            TC_Transformation combined = 
                transMat(neg_pt)*
                rotMat(axis, angleRadians)*
                transMat(pt);

            // Cloning the array leaves this transform independent of the temporary product.
            elements = (double[,])combined.elements.Clone();
        }

        public void initByTransformation(TC_Transformation transform)
        {
            // Loops over this matrix's size, so transform must be at least that large in each
            // dimension.
            for(int i = 0; i < num_rows; i++)
            {
                for( int j = 0; j < num_cols; j++)
                {
                    this[i,j] = transform[i,j];
                }
            }
        }

        // For sketchup
        public void fillTcMatrix(ref Matrix tc_matrix)
        {
            // Scheinbar muss die Matrix transponiert werden?
            for( int i=0; i<num_rows; i++ )
                for( int j=0; j<num_cols; j++ )
                    tc_matrix.SetEntry( i, j, elements[ j, i ] );
        }

        public double this[int i, int j]
        {
            get
            {
                return elements[i,j];
            }
            set
            {
                elements[i,j] = value;
            }
        }

        public int num_rows
        {
            // Sizes are read from the array: 4 for every transform the constructors build, and
            // smaller only for the minors used in determinants.
            get { return elements.GetLength(0);}
        }
        
        public int num_cols
        {
            get { return elements.GetLength(1); }
        }

        public TC_Transformation multiply(TC_Transformation t)
        {
            return this*t;
        }

        public TC_Vector3d multiply(TC_Vector3d pt)
        {
            return this*pt;
        }


        public static TC_Transformation operator* (
            TC_Transformation matrix1,
            TC_Transformation matrix2)
        {
            // The result starts as a 4x4 identity, and every entry is then overwritten; the loop
            // bounds come from matrix1 alone.
            TC_Transformation matrix3 = new TC_Transformation();
            double sum = 0.0;

            // For now assuming both matrices are square (4x4)
            for(int outer = 0; outer < matrix1.num_rows; outer++)
            {
                for(int inner = 0; inner < matrix1.num_cols; inner++)
                {
                    for(int k = 0; k < matrix1.num_cols; k++)
                    {
                        // row * column
                        sum += (matrix1[outer, k] * matrix2[k, inner]);
                    }
                    matrix3[outer, inner] = sum;
                    // sum is reset after each entry so the next row-by-column dot product starts
                    // from zero.
                    sum = 0.0;
                }
            }
            
            return matrix3;
        }

        // matrix*vector
        public static TC_Vector3d operator* (
            TC_Transformation c, 
            TC_Vector3d v)
        {
            TC_Vector3d pt = new TC_Vector3d();
            // v is treated as the row (x,y,z,1): row 3 adds the translation and column 3 is never
            // read, so there is no projective divide. Example: transMat((5,0,0)) maps (1,2,3) to
            // (6,2,3).
            pt.x = v.x*c[0,0]+v.y*c[1,0]+v.z*c[2,0]+c[3,0];
            pt.y = v.x*c[0,1]+v.y*c[1,1]+v.z*c[2,1]+c[3,1];
            pt.z = v.x*c[0,2]+v.y*c[1,2]+v.z*c[2,2]+c[3,2];

            return pt;
        }


        public static TC_Transformation operator/ (
            TC_Transformation matrix1,
            double factor)
        {
            TC_Transformation matrix2 = new TC_Transformation();

            for(int i = 0; i < matrix1.num_rows; i++)
            {
                for(int j = 0; j < matrix1.num_cols; j++)
                {
                    // Every entry is divided, including [3,3]. A zero factor follows IEEE double
                    // rules and gives infinities or NaN instead of throwing.
                    matrix2[i,j] = matrix1[i,j]/factor;
                }
            }

            return matrix2;
        }

        // -Ability to compare pseudo-doubles
        public static bool tc_equal(
            TC_Transformation matrix1, 
            TC_Transformation matrix2)
        {
            // An absolute tolerance per entry; a difference larger than 1e-7 in any single entry
            // makes the matrices unequal.
            const double epsilon = 0.0000001;
            // Null on either side, including both sides null, compares as unequal.
            if( matrix1 == null || matrix2 == null)
            {
                return false;
            }
            
            if( (matrix1.num_cols != matrix2.num_cols)||
                (matrix1.num_rows != matrix2.num_rows) )
            {  
                return false;
            }

            // For now assuming matrix is square
            bool keepup = true;

            // Testing keepup in both loop conditions stops the scan at the first entry outside the
            // tolerance.
            for( int i = 0; i < matrix1.num_rows && keepup != false; i++)
            {
                for( int j = 0; j < matrix1.num_cols && keepup != false; j++)
                {
                    if(Math.Abs(matrix1[i,j]-matrix2[i,j]) > epsilon)
                    {
                        keepup = false;
                    }
                }
            }
            return keepup;
        }

        public static TC_Transformation rotMat(
            TC_Vector3d axis, 
            double angle)
        {
            TC_Transformation rm = new TC_Transformation();
            TC_Vector3d temp_axis = new TC_Vector3d(axis);
            // The axis is normalised first, so its length does not change the rotation.
            temp_axis.set_normalised();
            double ang = angle;
            // Rodrigues rotation terms. Example: axis (0,0,1) at π/2 gives rm[0,0]=0, rm[0,1]=1,
            // rm[1,0]=-1.
            rm[0,0] = Math.Cos(ang)+Math.Pow(temp_axis.x, 2)*
                      (1-Math.Cos(ang));

            rm[0,1] = temp_axis.x*temp_axis.y*
                      (1-Math.Cos(ang))+temp_axis.z*Math.Sin(ang);

            rm[0,2] = temp_axis.x*temp_axis.z*(1-Math.Cos(ang))-
                      temp_axis.y*Math.Sin(ang);

            rm[0,3] = 0;

            rm[1,0] = temp_axis.x*temp_axis.y*(1-Math.Cos(ang))-
                      temp_axis.z*Math.Sin(ang);

            rm[1,1] = Math.Cos(ang)+Math.Pow(temp_axis.y, 2)*
                      (1-Math.Cos(ang));

            rm[1,2] = temp_axis.y*temp_axis.z*
                      (1-Math.Cos(ang))+temp_axis.x*Math.Sin(ang);

            rm[1,3] = 0;

            rm[2,0] = temp_axis.z*temp_axis.x*(1-Math.Cos(ang))+
                      temp_axis.y*Math.Sin(ang);

            rm[2,1] = temp_axis.z*temp_axis.y*(1-Math.Cos(ang))-
                      temp_axis.x*Math.Sin(ang);

            rm[2,2] = Math.Cos(ang)+Math.Pow(temp_axis.z, 2)*
                      (1-Math.Cos(ang));

            rm[2,3] = 0;

            // Row 3 is set to the identity's values, so the rotation carries no translation.
            rm[3,0] = 0;
            rm[3,1] = 0;
            rm[3,2] = 0;
            rm[3,3] = 1;

            return rm;
        }
        
        public static TC_Transformation transMat(TC_Vector3d offset)
        {
            // Starts from the identity, so only the translation in row 3 differs from it.
            TC_Transformation tm = new TC_Transformation();
            tm[3,0] = offset.x;
            tm[3,1] = offset.y;
            tm[3,2] = offset.z;

            return tm;
        }

        public static TC_Transformation axes(TC_Vector3d origin, 
                                             TC_Vector3d xaxis, 
                                             TC_Vector3d yaxis, 
                                             TC_Vector3d zaxis)
        {
            TC_Transformation t1 = null;

            return t1;
        }

        public TC_Transformation clone()
        {
            // Starts from a 4x4 identity and copies each of this matrix's entries over it.
            TC_Transformation t1 = new TC_Transformation(); 
            for( int i = 0; i < this.num_rows; i++)
            {
                for( int j = 0; j < this.num_cols; j++)
                {
                    t1[i,j] = this[i,j];
                }
            }
            return t1;
        }

        // returns whether transformation is identity or not
        public bool is_identity()
        {
            // Compares exactly, with no tolerance, so rounding noise such as 1e-17 in any entry
            // makes it report false. break leaves only the inner loop, but keepup stays false, so
            // the result is still correct.
            bool keepup = true;

            for( int i = 0; i < this.num_rows; i++)
            {
                for( int j = 0; j < this.num_cols; j++)
                {
                    if( i == j)
                    {
                        if(1 != elements[i,j])
                        {
                            keepup = false;
                            break;
                        }
                    }
                    else if( 0 != elements[i,j])
                    {
                        keepup = false;
                        break;
                    }
                }
            }
            return keepup;
        }

        public static TC_Transformation interpolate(
            TC_Transformation transform1, 
            TC_Transformation transform2,
            double parameter)
        {

            TC_Transformation t1 = new TC_Transformation();

            for( int i = 0; i < transform1.num_rows; i++)
            {
                for( int j = 0; j < transform1.num_cols; j++)
                {
                    // Blends entry by entry: parameter 0 gives transform1 and 1 gives transform2.
                    // For example, 0.5 between translations (0,0,0) and (10,0,0) gives a
                    // translation of (5,0,0).
                    t1[i,j] = transform1[i,j]+parameter*
                              (transform2[i,j]-transform1[i,j]);
                }
            }

            return t1;
        }

        public TC_Transformation inverse()
        {
            TC_Transformation t1 = null;

            // Only an exactly zero determinant gives null. Inverting a clone leaves this transform
            // unchanged.
            if(this.determinent() != 0)
            {
                t1 = this.clone();
                t1.set_inverted();
            }

            return t1;
        }


        double determinent()
        {
            double ans = 0;

            // The recursion ends at a 1x1 minor. Each step expands along row 0 with alternating
            // signs from (int)Math.Pow(-1, i). Example: for the 2x2 matrix [[a,b],[c,d]] the sum
            // is a*d - b*c.
            if(this.num_rows == 1)
            {
                return this[0,0];
            }

            for(int i = 0; i < this.num_cols; i++)
            {
                ans += this[0,i]*this.minor(0,i).determinent()*
                    (int)(Math.Pow(-1.0,i));
            }

            return ans;
        }

        TC_Transformation adjoint(TC_Transformation matrix)
        {
            TC_Transformation trans = new TC_Transformation();
            for( int i = 0; i < 4; i++ )
            {
                for( int k = 0; k < 4; k++ )
                {
                    // Each entry is the cofactor of this matrix; transposing the cofactors
                    // afterwards gives the adjugate. The fixed bounds of 4 require a 4x4 matrix.
                    trans[i,k] = Math.Pow(-1, (i+k))*
                           this.minor(i, k).determinent();
                    
                }
            }

            trans = transpose( trans );

            return trans;
        }

        static TC_Transformation transpose(TC_Transformation matrix)
        {
            TC_Transformation trans = new TC_Transformation();

            for( int i = 0; i < 4; i++ )
            {
                for( int k = 0; k < 4; k++ )
                {
                    // The bounds are fixed at 4, so the argument must be 4x4.
                    trans[i,k] = matrix[k,i];
                }
            }

            return trans;
        }

        // matrix minor (3x3  -> 2x2)
        TC_Transformation minor(int row, int col)
        {
            TC_Transformation t1 = new TC_Transformation();
            // Replaces the 4x4 identity array with one that is a row and a column smaller, so a
            // 4x4 matrix gives a 3x3 minor.
            t1.elements = new double[this.num_rows-1, this.num_cols-1];
            int i=0, j=0;
            
            // deletes column and row resulting in (3x3 -> 2x2)
            for( int k = 0; k < num_rows; k++ )
            {
                if( k != row )
                {
                    // j restarts for each kept row, and i advances only on kept rows, which packs
                    // the remaining entries together.
                    j = 0;
                    for( int l = 0; l < num_cols; l++ )
                    {
                        if( l != col )
                        {
                            t1[i,j] = elements[k, l];
                            j++;
                        }
                    }
                    i++;
                }
            }
            return t1;
        }

        public TC_Transformation set_inverted()
        {
            // The adjugate divided by the determinant is the inverse. inverse() tests for a zero
            // determinant before calling this. The result is copied into this, which is returned
            // so calls can be chained.
            TC_Transformation t1 = this.adjoint(this)/
                this.determinent();
            this.initByTransformation(t1);
            return this;
        }

        public TC_Vector3d origin()
        {
            TC_Vector3d pt = new TC_Vector3d();
            // Row 3 holds the translation, so the origin is where the transform sends (0,0,0).
            pt.x = this[3,0];
            pt.y = this[3,1];
            pt.z = this[3,2];
            return pt;
        }

        public TC_Transformation rotation(TC_Vector3d point, 
                                          TC_Vector3d vector, 
                                          double angle)
        {
            // Builds a new transform without reading or changing this one; translation works the
            // same way.
            TC_Transformation new_trans = new TC_Transformation(point, vector, angle);
            return new_trans;
        }

        public TC_Transformation scaling(double xscale, 
                                         double yscale, 
                                         double zscale, 
                                         TC_Vector3d point)
        {
            // With row vectors points are shifted so point sits at the origin, scaled, then
            // shifted back, which keeps point fixed.
            TC_Transformation trans1 = new TC_Transformation(point*-1.0);
            TC_Transformation trans2 = new TC_Transformation(xscale,
                                                             yscale,
                                                             zscale);
            return trans1*trans2*transMat(point);
        }
        public TC_Transformation set(TC_Transformation transform2)
        {
            this.initByTransformation(transform2);
            return this;
        }

        public TC_DoubleArray to_a()
        {
            // Entries are listed row by row, so the translation sits at indices 12, 13 and 14.
            TC_DoubleArray ans = new TC_DoubleArray();
            for(int i = 0; i < this.num_rows; i++)
            {
                for(int j = 0; j < this.num_cols; j++)
                {
                    ans.Add(this[i,j]);
                }
            }
            return ans;
        }

        public TC_Transformation translation(TC_Vector3d vector)
        {
            TC_Transformation new_trans = new TC_Transformation(vector);
            return new_trans;
        }
        public TC_Vector3d xaxis()
        {
            TC_Vector3d xaxis = new TC_Vector3d();
            return xaxis;
        }

        public TC_Vector3d yaxis()
        {
            TC_Vector3d yaxis = new TC_Vector3d();

            return yaxis;
        }

        public TC_Vector3d zaxis()
        {
            TC_Vector3d zaxis = new TC_Vector3d();

            return zaxis;
        }
    }
}
