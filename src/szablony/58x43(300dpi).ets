^XA
^PW696
^LL516
^LH0,0
^FO15,12^A0N,33,33^FD_nazwa_towaru_^FS
^FO15,54^A0N,27,27^FD_itm_towaru_^FS
^FO15,90^A0N,30,30^FDCena: _cena_towaru_  Ilosc: _ilosc_towaru_^FS
^FO15,129^A0N,27,27^FD_cena_zakupu_^FS
^FO15,165^A0N,27,27^FD_linia1_^FS
^FO15,201^A0N,27,27^FD_linia2_^FS
^FO15,237^A0N,24,24^FD_data_user_  _licznik_^FS
^FO15,285^BEN,105,Y,N^FD_barcode_^FS
^FO15,285^B8N,105,Y,N^FD_barcode_^FS
^FO15,285^BCN,105,Y,N,N^FD_barcode_^FS
^PQ_ile_etykiet_
^XZ
