/*
 * Attribute that stores one integer, set in the constructor and exposed as Pet.
 */
using System;

public class MyTypeAttribute : Attribute
{
    protected int m_thePet;
    public MyTypeAttribute(int pet)
    {
        this.m_thePet = pet;
    }

    public int Pet
    {
        get { return m_thePet; }
        set { m_thePet = value; }

    }
}
