/*
 * Stand-in for the native curve-fit library "Melmedex.MAPDL.CurveFit.dll", which cannot be had.
 * It exports the five cdecl functions that src/CurveFit.cs calls and evaluates, for the stored
 * coefficients, the nominal stress of the incompressible hyperelastic models that the library
 * charts, in uniaxial ("unia"), equibiaxial ("biax") and planar-shear ("shea") tension.
 * Only what the callers use is kept: one constitutive function a model, no fitting.
 */
#include <math.h>
#include <stdlib.h>
#include <string.h>

#define MAX_MODELS 16
#define MAX_COEFFS 64

/* Layout of MAT_CFAttribute in src/MAT_CFAttribute.cs (sequential, pack 4). */
#pragma pack(push, 4)
typedef struct
{
    const char *m_pName;
    double *m_dValue;
    const char *m_sValue;
    int *m_iValue;
} MAT_CFAttribute;
#pragma pack(pop)

typedef struct
{
    int used;
    int id;
    int hasFunction;
    char function[64];
    char opt[16];
    int order;
    double c[MAX_COEFFS];
} Model;

static Model models[MAX_MODELS];

static Model *find_model(int id)
{
    for (int i = 0; i < MAX_MODELS; i++)
        if (models[i].used && models[i].id == id)
            return &models[i];
    return NULL;
}

static Model *find_function(int id, const char *name)
{
    Model *m = find_model(id);
    return m && m->hasFunction && strcmp(m->function, name) == 0 ? m : NULL;
}

int ConstructConstitutiveModel_(int id)
{
    Model *m = find_model(id);
    for (int i = 0; !m && i < MAX_MODELS; i++)
        if (!models[i].used)
            m = &models[i];
    if (!m)
        return 1;
    memset(m, 0, sizeof *m);
    m->used = 1;
    m->id = id;
    return 0;
}

int DeleteConstitutiveModel_(int id)
{
    Model *m = find_model(id);
    if (!m)
        return 1;
    m->used = 0;
    return 0;
}

int AddConstitutiveFunction_(int id, const char *name, const MAT_CFAttribute *attrs, int count)
{
    Model *m = find_model(id);
    if (!m || !name || strlen(name) >= sizeof m->function)
        return 1;
    strcpy(m->function, name);
    m->opt[0] = '\0';
    m->order = 1;
    for (int i = 0; i < count; i++)
    {
        if (strcmp(attrs[i].m_pName, "opt") == 0 && attrs[i].m_sValue)
        {
            strncpy(m->opt, attrs[i].m_sValue, sizeof m->opt - 1);
            m->opt[sizeof m->opt - 1] = '\0';
        }
        else if (strcmp(attrs[i].m_pName, "order") == 0 && attrs[i].m_iValue)
            m->order = *attrs[i].m_iValue;
    }
    m->hasFunction = 1;
    return 0;
}

int SetConstitutiveFunctionDataSet_(int id, const char *name, const char **names, const double *values, int count)
{
    Model *m = find_function(id, name);
    if (!m)
        return 1;
    for (int i = 0; i < count; i++)
    {
        int position = atoi(names[i]);
        if (position < 1 || position > MAX_COEFFS)
            return 1;
        m->c[position - 1] = values[i];
    }
    return 0;
}

/* The (i, j) exponents of the polynomial terms of order n, grouped by i + j, i descending. */
static int polynomial_terms(int n, int terms[][2])
{
    int count = 0;
    for (int sum = 1; sum <= n; sum++)
        for (int i = sum; i >= 0; i--)
        {
            terms[count][0] = i;
            terms[count][1] = sum - i;
            count++;
        }
    return count;
}

/* dW/dI1 and dW/dI2 of the invariant models; returns 0, or 1 for an unknown model. */
static int derivatives(const Model *m, double I1, double I2, double *W1, double *W2)
{
    const double *c = m->c;
    *W1 = 0;
    *W2 = 0;
    if (strcmp(m->opt, "neo") == 0)
        *W1 = c[0] / 2;
    else if (strcmp(m->opt, "blat") == 0)
        *W2 = c[0] / 2;
    else if (strcmp(m->opt, "yeoh") == 0)
        for (int i = 1; i <= m->order; i++)
            *W1 += i * c[i - 1] * pow(I1 - 3, i - 1);
    else if (strcmp(m->opt, "boyce") == 0)
    {
        static const double ck[] = { 1.0 / 2, 1.0 / 20, 11.0 / 1050, 19.0 / 7000, 519.0 / 673750 };
        for (int k = 1; k <= 5; k++)
            *W1 += c[0] * ck[k - 1] / pow(c[1], 2 * k - 2) * k * pow(I1, k - 1);
    }
    else if (strcmp(m->opt, "gent") == 0)
        *W1 = I1 - 3 < c[1] ? c[0] / 2 / (1 - (I1 - 3) / c[1]) : NAN;
    else if (strcmp(m->opt, "poly") == 0 || strcmp(m->opt, "moon") == 0)
    {
        int terms[MAX_COEFFS][2];
        int count;
        if (strcmp(m->opt, "poly") == 0)
            count = polynomial_terms(m->order, terms);
        else if (m->order == 3)
        {
            count = polynomial_terms(1, terms) + 1;
            terms[2][0] = 1;
            terms[2][1] = 1;
        }
        else if (m->order == 2 || m->order == 5 || m->order == 9)
            count = polynomial_terms(m->order == 2 ? 1 : m->order == 5 ? 2 : 3, terms);
        else
            return 1;
        for (int t = 0; t < count; t++)
        {
            int i = terms[t][0], j = terms[t][1];
            if (i > 0)
                *W1 += i * c[t] * pow(I1 - 3, i - 1) * pow(I2 - 3, j);
            if (j > 0)
                *W2 += j * c[t] * pow(I1 - 3, i) * pow(I2 - 3, j - 1);
        }
    }
    else
        return 1;
    return 0;
}

int GetFittedDataPoint_(int id, const char *function, const char *experiment, const char **names,
    const double *values, int count, double *result)
{
    Model *m = find_function(id, function);
    double e = NAN;
    for (int i = 0; i < count; i++)
        if (strcmp(names[i], "strain") == 0)
            e = values[i];
    if (!m || isnan(e))
        return 1;
    double L = 1 + e;
    int kind = strcmp(experiment, "unia") == 0 ? 0 : strcmp(experiment, "biax") == 0 ? 1
        : strcmp(experiment, "shea") == 0 ? 2 : -1;
    if (kind < 0)
        return 1;

    if (strcmp(m->opt, "ogde") == 0)
    {
        double P = 0;
        for (int i = 0; i < m->order; i++)
        {
            double mu = m->c[2 * i], a = m->c[2 * i + 1];
            double lateral = kind == 0 ? -a / 2 - 1 : kind == 1 ? -2 * a - 1 : -a - 1;
            P += mu * (pow(L, a - 1) - pow(L, lateral));
        }
        *result = P;
        return 0;
    }

    double I1, I2, W1, W2;
    if (kind == 0)
        I1 = L * L + 2 / L, I2 = 2 * L + 1 / (L * L);
    else if (kind == 1)
        I1 = 2 * L * L + pow(L, -4), I2 = pow(L, 4) + 2 / (L * L);
    else
        I1 = I2 = L * L + 1 + 1 / (L * L);
    if (derivatives(m, I1, I2, &W1, &W2) != 0)
        return 1;
    if (kind == 0)
        *result = 2 * (L - pow(L, -2)) * (W1 + W2 / L);
    else if (kind == 1)
        *result = 2 * (L - pow(L, -5)) * (W1 + L * L * W2);
    else
        *result = 2 * (L - pow(L, -3)) * (W1 + W2);
    return 0;
}
