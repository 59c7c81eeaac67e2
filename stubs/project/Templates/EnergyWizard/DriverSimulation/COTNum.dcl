/V,I,UDINT(0)[0],0,HiStatus
/V,I,UDINT(0)[0],0,LoStatus
/V,I,BOOL(0)[0],0,Reset
/V,O,BOOL(0)[0],0,AssignValue
/V,O,UDINT(0)[0],0,HiStatusOut
/V,O,UDINT(0)[0],0,LoStatusOut
/V,L,UDINT(0)[0],0,LastHi
/V,L,UDINT(0)[0],0,LastLo
